/*
 * Maps table PRIDEMEXLogObjetoTipo with three columns, each kept in a private field behind an
 * object-typed property: an Int16 key, an Int16 code and a name cut to 50 characters. Setters
 * parse or trim the value they receive and report parse failures through the inherited
 * insertError, leaving the number at 0. validateData requires both numbers above 0 and a non-empty
 * name. newRecord refills the row from a newly built instance.
 */
using System;

using Pridemex.Framework.Util;
using Pridemex.Framework.Core;
using Pridemex.Framework.Core.Attribute;
using System.Data.Common;

namespace Pridemex.Framework.Core.Log.Table
{
    /// <summary>
    /// Row for one kind of logged object in table PRIDEMEXLogObjetoTipo, with a short key, a short
    /// code and a name of up to 50 characters.
    /// </summary>
    public class clsLogObjetoTipo : clsController
    {
        short _id_ObjetoTipo;
        short _cd_ObjetoTipo;
        string _nm_ObjetoTipo = string.Empty;
		
		public clsLogObjetoTipo()
        {
            
        }

        public clsLogObjetoTipo(object _oContainer) 
        {
            // Passes the container and this row to the inherited LoadClassTable, as the other log
            // rows do.
            LoadClassTable(_oContainer, this);            
        }
	
		/// <summary>
        /// ID Objeto
        /// </summary>
        [System.ComponentModel.Description("&ID Objeto@KEY@IDENTITY")]
        [Updated(false)]
        [Key()]
        [Identity()]
        [Visible(false)]
        [System.ComponentModel.DisplayName("ID Objeto")]
		[Column()]
		public object id_ObjetoTipo
		{
			get { return _id_ObjetoTipo; }
			set
            {
                if (value == null)
                {
                    value = "";
                }
                // On failure TryParse leaves _id_ObjetoTipo at 0. Null is first turned into "",
                // which also fails, so null and bad text end the same way.
                if (!System.Int16.TryParse(value.ToString(), out _id_ObjetoTipo))
				{
					this.insertError(this.ToString() + ".id_ObjetoTipo", value, 2, "O campo ID Objeto aceita apenas números no intervalo de 0 até " + System.Int16.MaxValue.ToString(), this.ToString() + ".id_ObjetoTipo");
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
		public object cd_ObjetoTipo
		{
			get { return _cd_ObjetoTipo; }
			set
            {
                if (value == null)
                {
                    value = "";
                }
                // Same rule for the code: "70000" is above 32767, fails and leaves _cd_ObjetoTipo
                // at 0 after recording an error.
                if (!System.Int16.TryParse(value.ToString(), out _cd_ObjetoTipo))
				{
					this.insertError(this.ToString() + ".cd_ObjetoTipo", value, 2, "O campo Código aceita apenas números no intervalo de 0 até " + System.Int16.MaxValue.ToString(), this.ToString() + ".cd_ObjetoTipo");
				}
			}
		}
	
		/// <summary>
        /// Nome Objeto
        /// </summary>
        [System.ComponentModel.Description("&Nome Objeto@")]
        [Updated(false)]
        [Visible(true)]
        [System.ComponentModel.DisplayName("Nome Objeto")]
		[Column()]
		public object nm_ObjetoTipo
		{
			// Name capped at 50 characters on read and write: 60 characters in, the first 50 kept.
			get {  return _nm_ObjetoTipo.Substring(0, _nm_ObjetoTipo.Length > 50 ? 50 : _nm_ObjetoTipo.Length); }
			set
            {
                if (string.IsNullOrEmpty(System.Convert.ToString(value)))
                {
                    value = "";
                }
				// Null and empty both become "", so an unset name reaches validateData as empty.
				_nm_ObjetoTipo = value.ToString().Substring(0, value.ToString().Length > 50 ? 50 : value.ToString().Length);
			}
		}
	
	
        
        public bool validateData()
        {
            bool _lNot = true;
            
            // Zero or negative counts as not filled, so a key left at 0 by a failed parse is
            // reported a second time here.
            if (this._id_ObjetoTipo <= 0)
            {
                this.insertError(this.ToString() + ".id_ObjetoTipo", 0, 1, "Favor preencher o campo ID Objeto", this.ToString() + ".validateData()_id_ObjetoTipo");
            }
            
            // The same check for the code, with error code 1 as in the other empty-field checks.
            if (this._cd_ObjetoTipo <= 0)
            {
                this.insertError(this.ToString() + ".cd_ObjetoTipo", 0, 1, "Favor preencher o campo Código", this.ToString() + ".validateData()_cd_ObjetoTipo");
            }
            
            if (string.IsNullOrEmpty(this._nm_ObjetoTipo) == _lNot)
            {
                this.insertError(this.ToString() + ".nm_ObjetoTipo", 0, 1, "Favor preencher o campo Nome Objeto", this.ToString() + ".validateData()_nm_ObjetoTipo");
            }
            
            // True only when the inherited _mcolError collection is empty, whichever step added
            // its entries.
            return this._mcolError.Count == 0;
        }

        public override Type ThisType()
        {
            return typeof(clsLogObjetoTipo);
        }
        
        public string getTableName()
        {
            return "PRIDEMEXLogObjetoTipo";
        }

        public override void newRecord()
        {
            // Refills this row from a new clsLogObjetoTipo with zero numbers and an empty name,
            // then sets _mNew.
            this.fillClass(new clsLogObjetoTipo(), this);
            this._mNew = true;
        }

        public override System.Data.Common.DbDataReader getDataReader(byte _aOption, bool _aLoadRecord)
        {
            // Returns null for every option and flag.
            return null;
        }
    }
}
