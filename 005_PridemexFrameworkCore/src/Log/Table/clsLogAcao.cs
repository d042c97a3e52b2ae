/*
 * Maps table PRIDEMEXLogAcao with three columns, each kept in a private field behind an
 * object-typed property: two Int16 values parsed from text and a name cut to 25 characters. A
 * failed parse is recorded through the inherited insertError and leaves its field at 0.
 * validateData then requires both numbers above 0 and a non-empty name, and newRecord resets the
 * row from a fresh instance.
 */
using System;

using Pridemex.Framework.Util;
using Pridemex.Framework.Core;
using Pridemex.Framework.Core.Attribute;
using System.Data.Common;

namespace Pridemex.Framework.Core.Log.Table
{
    /// <summary>
    /// Row for one logged action in table PRIDEMEXLogAcao, with a short key, a short code and a
    /// name of up to 25 characters.
    /// </summary>
    public class clsLogAcao : clsController
    {
        short _id_Acao;
        short _cd_Acao;
        string _nm_Acao = string.Empty;
		
		public clsLogAcao()
        {
            
        }

        public clsLogAcao(object _oContainer) 
        {
            // Same container loading as the other log rows, through the inherited LoadClassTable.
            LoadClassTable(_oContainer, this);            
        }
	
		/// <summary>
        /// ID
        /// </summary>
        [System.ComponentModel.Description("&ID@KEY@IDENTITY")]
        [Updated(false)]
        [Key()]
        [Identity()]
        [Visible(false)]
        [System.ComponentModel.DisplayName("ID")]
		[Column()]
		public object id_Acao
		{
			get { return _id_Acao; }
			set
            {
                if (value == null)
                {
                    value = "";
                }
                // A failed parse, including null turned into "", sets _id_Acao to 0, which
                // validateData later also reports as not filled.
                if (!System.Int16.TryParse(value.ToString(), out _id_Acao))
				{
					this.insertError(this.ToString() + ".id_Acao", value, 2, "O campo ID aceita apenas números no intervalo de 0 até " + System.Int16.MaxValue.ToString(), this.ToString() + ".id_Acao");
				}
			}
		}
	
		/// <summary>
        /// Código
        /// </summary>
        [System.ComponentModel.Description("&Código@")]
        [Updated(false)]
        [Visible(true)]
        [System.ComponentModel.DisplayName("Código")]
		[Column()]
		public object cd_Acao
		{
			get { return _cd_Acao; }
			set
            {
                if (value == null)
                {
                    value = "";
                }
                // Same rule as id_Acao: an unparsable code records an error and leaves _cd_Acao at
                // 0.
                if (!System.Int16.TryParse(value.ToString(), out _cd_Acao))
				{
					this.insertError(this.ToString() + ".cd_Acao", value, 2, "O campo Código aceita apenas números no intervalo de 0 até " + System.Int16.MaxValue.ToString(), this.ToString() + ".cd_Acao");
				}
			}
		}
	
		/// <summary>
        /// Nome
        /// </summary>
        [System.ComponentModel.Description("&Nome@")]
        [Updated(false)]
        [Visible(true)]
        [System.ComponentModel.DisplayName("Nome")]
		[Column()]
		public object nm_Acao
		{
			// Name capped at 25 characters on read and write: 30 characters in, the first 25 kept.
			get {  return _nm_Acao.Substring(0, _nm_Acao.Length > 25 ? 25 : _nm_Acao.Length); }
			set
            {
                if (string.IsNullOrEmpty(System.Convert.ToString(value)))
                {
                    value = "";
                }
				_nm_Acao = value.ToString().Substring(0, value.ToString().Length > 25 ? 25 : value.ToString().Length);
			}
		}
	
	
        
        public bool validateData()
        {
            bool _lNot = true;
            
            // Zero and negative values both count as not filled, so a value that failed to parse,
            // and so left 0, is reported here as well.
            if (this._id_Acao <= 0)
            {
                this.insertError(this.ToString() + ".id_Acao", 0, 1, "Favor preencher o campo ID", this.ToString() + ".validateData()_id_Acao");
            }
            
            if (this._cd_Acao <= 0)
            {
                this.insertError(this.ToString() + ".cd_Acao", 0, 1, "Favor preencher o campo Código", this.ToString() + ".validateData()_cd_Acao");
            }
            
            if (string.IsNullOrEmpty(this._nm_Acao) == _lNot)
            {
                this.insertError(this.ToString() + ".nm_Acao", 0, 1, "Favor preencher o campo Nome", this.ToString() + ".validateData()_nm_Acao");
            }
            
            // Counts the whole inherited _mcolError collection, not only the checks above.
            return this._mcolError.Count == 0;
        }

        public override Type ThisType()
        {
            return typeof(clsLogAcao);
        }
        
        public string getTableName()
        {
            return "PRIDEMEXLogAcao";
        }

        public override void newRecord()
        {
            // Resets from a fresh clsLogAcao whose numbers are 0 and whose name is empty, then
            // sets _mNew.
            this.fillClass(new clsLogAcao(), this);
            this._mNew = true;
        }

        public override System.Data.Common.DbDataReader getDataReader(byte _aOption, bool _aLoadRecord)
        {
            // Returns null for every option and flag.
            return null;
        }
    }
}
