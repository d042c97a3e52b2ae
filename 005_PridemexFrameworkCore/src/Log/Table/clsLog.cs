/*
 * Holds one row of the ALMOLog table as a clsController subclass. Each column has a private field
 * and an object-typed property: the setter coerces the incoming value and the getter returns it.
 * Numeric setters parse text with Int16 or Int32 TryParse and report failures through the
 * inherited insertError. String setters replace null or empty input with a default and cut the
 * text to a column width. The id, user and IP columns fill themselves from a new GUID or the
 * current HTTP request when given nothing. validateData checks four text columns, and newRecord
 * resets the row through fillClass.
 */
using System;
using System.Web;

using Pridemex.Framework.Util;
using Pridemex.Framework.Core;
using Pridemex.Framework.Core.Attribute;
using System.Data.Common;

namespace Pridemex.Framework.Core.Log.Table
{
    public class clsLog : clsController
    {
        /// <summary>
        /// Starts empty and only receives a GUID when the id_Log setter runs with null or empty
        /// input, so a row whose id was never assigned reads as "".
        /// </summary>
        string _id_Log = string.Empty;
        short _id_Acao;
        short _id_ObjetoTipo;
        short _id_CampoTipo;
        string _nm_Objeto = string.Empty;
        string _nm_Campo = string.Empty;
        string _cp_Campo = string.Empty;
        int _nr_Linha;
        short _nr_Coluna;
        string _vl_CampoColuna = string.Empty;
        string _nm_Usuario = string.Empty;
        string _ip_Usuario = string.Empty;
        /// <summary>
        /// Set when the object is built, so a row never given a date carries its construction time;
        /// the dt_Acao setter can later make it null.
        /// </summary>
        System.DateTime? _dt_Acao = DateTime.Now;
        string _nm_Aplicativo = string.Empty;
		
        /// <summary>
        /// Starts as "0" rather than empty, but the cd_Sr setter turns null or empty input into "",
        /// not back into "0".
        /// </summary>
        string _cd_Sr = "0";
        string _cd_Controle = string.Empty;

        /// <summary>
        /// Builds a row holding only the field defaults; newRecord uses this constructor to get a
        /// fresh instance.
        /// </summary>
        public clsLog()
        {
            
        }

        public clsLog(object _oContainer)
        {
            // Hands the container and this row to the inherited LoadClassTable; what is read from
            // the container is decided there.
            LoadClassTable(_oContainer, this);            
        }
	
		/// <summary>
        /// ID
        /// </summary>
        [System.ComponentModel.Description("&ID@KEY@")]
        [Updated(false)]
        [Key()]
        [Visible(false)]
        [System.ComponentModel.DisplayName("ID")]
        [Guid()]
		[Column()]
		public object id_Log
		{
			// Cuts again on read even though the setter already limits the value to 255, so the
			// getter never returns more than 255 characters.
			get {  return _id_Log.Substring(0, _id_Log.Length > 255 ? 255 : _id_Log.Length); }
			set
            {
                // Convert.ToString turns null into an empty string, so both null and "" reach this
                // branch and get a new 36-character GUID string.
                if (string.IsNullOrEmpty(System.Convert.ToString(value)))
                {
                    value = System.Guid.NewGuid().ToString();
                }
				// Example: a 300-character value keeps its first 255 characters; a generated GUID
				// is shorter and is stored whole.
				_id_Log = value.ToString().Substring(0, value.ToString().Length > 255 ? 255 : value.ToString().Length);
			}
		}
	
		/// <summary>
        /// id_Acao
        /// </summary>
        [System.ComponentModel.Description("&id_Acao@")]
        [Updated(false)]
        [Visible(true)]
        [System.ComponentModel.DisplayName("id_Acao")]
		[Column()]
		public object id_Acao
		{
			get { return _id_Acao; }
			set
            {
                // Null becomes "" so that ToString below cannot throw; "" then fails TryParse and
                // is reported like any other unparsable value.
                if (value == null)
                {
                    value = "";
                }
                // On failure TryParse writes 0 into _id_Acao, so "40000" (above 32767) records an
                // error and also resets the field to 0. A sign is accepted, so "-5" is stored as
                // -5.
                if (!System.Int16.TryParse(value.ToString(), out _id_Acao))
				{
					// The third argument is 2 in every parse failure of these setters and 1 in
					// every empty-field check of validateData.
					this.insertError(this.ToString() + ".id_Acao", value, 2, "O campo id_Acao aceita apenas números no intervalo de 0 até " + System.Int16.MaxValue.ToString(), this.ToString() + ".id_Acao");
				}
			}
		}
	
		/// <summary>
        /// Tipo Objeto
        /// </summary>
        [System.ComponentModel.Description("&Tipo Objeto@")]
        [Updated(false)]
        [Visible(true)]
        [System.ComponentModel.DisplayName("Tipo Objeto")]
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
                // Same parse-and-reset rule as id_Acao: an unparsable value records an error and
                // leaves _id_ObjetoTipo at 0.
                if (!System.Int16.TryParse(value.ToString(), out _id_ObjetoTipo))
				{
					this.insertError(this.ToString() + ".id_ObjetoTipo", value, 2, "O campo Tipo Objeto aceita apenas números no intervalo de 0 até " + System.Int16.MaxValue.ToString(), this.ToString() + ".id_ObjetoTipo");
				}
			}
		}
	
		/// <summary>
        /// Tipo Campo
        /// </summary>
        [System.ComponentModel.Description("&Tipo Campo@")]
        [Updated(false)]
        [Visible(true)]
        [System.ComponentModel.DisplayName("Tipo Campo")]
		[Column()]
		public object id_CampoTipo
		{
			get { return _id_CampoTipo; }
			set
            {
                if (value == null)
                {
                    value = "";
                }
                // Same rule again: a failed parse leaves _id_CampoTipo at 0.
                if (!System.Int16.TryParse(value.ToString(), out _id_CampoTipo))
				{
					this.insertError(this.ToString() + ".id_CampoTipo", value, 2, "O campo Tipo Campo aceita apenas números no intervalo de 0 até " + System.Int16.MaxValue.ToString(), this.ToString() + ".id_CampoTipo");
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
		public object nm_Objeto
		{
			get {  return _nm_Objeto.Substring(0, _nm_Objeto.Length > 255 ? 255 : _nm_Objeto.Length); }
			set
            {
                // Null and empty both become "", so the field never holds null and validateData
                // sees an unset name as empty.
                if (string.IsNullOrEmpty(System.Convert.ToString(value)))
                {
                    value = "";
                }
				// Keeps at most 255 characters: 256 characters in, the first 255 stored.
				_nm_Objeto = value.ToString().Substring(0, value.ToString().Length > 255 ? 255 : value.ToString().Length);
			}
		}
	
		/// <summary>
        /// Nome Campo
        /// </summary>
        [System.ComponentModel.Description("&Nome Campo@")]
        [Updated(false)]
        [Visible(true)]
        [System.ComponentModel.DisplayName("Nome Campo")]
		[Column()]
		public object nm_Campo
		{
			get {  return _nm_Campo.Substring(0, _nm_Campo.Length > 255 ? 255 : _nm_Campo.Length); }
			set
            {
                if (string.IsNullOrEmpty(System.Convert.ToString(value)))
                {
                    value = "";
                }
				_nm_Campo = value.ToString().Substring(0, value.ToString().Length > 255 ? 255 : value.ToString().Length);
			}
		}
	
		/// <summary>
        /// Caption
        /// </summary>
        [System.ComponentModel.Description("&Caption@")]
        [Updated(false)]
        [Visible(true)]
        [System.ComponentModel.DisplayName("Caption")]
		[Column()]
		public object cp_Campo
		{
			get {  return _cp_Campo.Substring(0, _cp_Campo.Length > 255 ? 255 : _cp_Campo.Length); }
			set
            {
                if (string.IsNullOrEmpty(System.Convert.ToString(value)))
                {
                    value = "";
                }
				_cp_Campo = value.ToString().Substring(0, value.ToString().Length > 255 ? 255 : value.ToString().Length);
			}
		}
	
		/// <summary>
        /// Nº Linha
        /// </summary>
        [System.ComponentModel.Description("&Nº Linha@")]
        [Updated(false)]
        [Visible(true)]
        [System.ComponentModel.DisplayName("Nº Linha")]
		[Column()]
		public object nr_Linha
		{
			get { return _nr_Linha; }
			set
            {
                if (value == null)
                {
                    value = "";
                }
                // Parsed as Int32, so values up to 2147483647 pass, unlike the Int16 columns that
                // stop at 32767; a failed parse leaves _nr_Linha at 0.
                if (!System.Int32.TryParse(value.ToString(), out _nr_Linha))
				{
					this.insertError(this.ToString() + ".nr_Linha", value, 2, "O campo Nº Linha aceita apenas números no intervalo de 0 até " + System.Int32.MaxValue.ToString(), this.ToString() + ".nr_Linha");
				}
			}
		}
	
		/// <summary>
        /// Nº Coluna
        /// </summary>
        [System.ComponentModel.Description("&Nº Coluna@")]
        [Updated(false)]
        [Visible(true)]
        [System.ComponentModel.DisplayName("Nº Coluna")]
		[Column()]
		public object nr_Coluna
		{
			get { return _nr_Coluna; }
			set
            {
                if (value == null)
                {
                    value = "";
                }
                // Parsed as Int16, so a column number above 32767 fails and resets _nr_Coluna to
                // 0.
                if (!System.Int16.TryParse(value.ToString(), out _nr_Coluna))
				{
					this.insertError(this.ToString() + ".nr_Coluna", value, 2, "O campo Nº Coluna aceita apenas números no intervalo de 0 até " + System.Int16.MaxValue.ToString(), this.ToString() + ".nr_Coluna");
				}
			}
		}
	
		/// <summary>
        /// Valor do Campo
        /// </summary>
        [System.ComponentModel.Description("&Valor do Campo@")]
        [Updated(false)]
        [Visible(true)]
        [System.ComponentModel.DisplayName("Valor do Campo")]
		[Column()]
		public object vl_CampoColuna
		{
			// This column allows 1000 characters, four times the 255 of the other text columns,
			// both on write and on read.
			get {  return _vl_CampoColuna.Substring(0, _vl_CampoColuna.Length > 1000 ? 1000 : _vl_CampoColuna.Length); }
			set
            {
                if (string.IsNullOrEmpty(System.Convert.ToString(value)))
                {
                    value = "";
                }
				_vl_CampoColuna = value.ToString().Substring(0, value.ToString().Length > 1000 ? 1000 : value.ToString().Length);
			}
		}
	
		/// <summary>
        /// ID 
        /// </summary>
        [System.ComponentModel.Description("&ID @")]
        [Updated(false)]
        [Visible(true)]
        [System.ComponentModel.DisplayName("ID ")]
        [Guid()]
		[Column()]
		public object nm_Usuario
		{
			get {  return _nm_Usuario.Substring(0, _nm_Usuario.Length > 255 ? 255 : _nm_Usuario.Length); }
			set
            {
                if (string.IsNullOrEmpty(System.Convert.ToString(value)))
                {
                    // Needs a current HTTP request: given null or empty input, the name comes from
                    // the REMOTE_USER server variable, prefixed with "UR: "; an explicit value is
                    // stored as given.
                    value = string.Format("UR: {0}", HttpContext.Current.Request.ServerVariables["REMOTE_USER"].ToString());
                }
				_nm_Usuario = value.ToString().Substring(0, value.ToString().Length > 255 ? 255 : value.ToString().Length);
			}
		}
	
		/// <summary>
        /// IP
        /// </summary>
        [System.ComponentModel.Description("&IP@")]
        [Updated(false)]
        [Visible(true)]
        [System.ComponentModel.DisplayName("IP")]
		[Column()]
		public object ip_Usuario
		{
			get {  return _ip_Usuario.Substring(0, _ip_Usuario.Length > 255 ? 255 : _ip_Usuario.Length); }
			set
            {
                if (string.IsNullOrEmpty(System.Convert.ToString(value)))
                {
                    // Likewise reads REMOTE_ADDR from the current request, but only when no
                    // address is supplied.
                    value = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"].ToString();
                }
				_ip_Usuario = value.ToString().Substring(0, value.ToString().Length > 255 ? 255 : value.ToString().Length);
			}
		}
	
		/// <summary>
        /// Data
        /// </summary>
        [System.ComponentModel.Description("&Data@")]
        [Updated(false)]
        [Visible(true)]
        [System.ComponentModel.DisplayName("Data")]
		[Column()]
		public object dt_Acao
		{
			get { return _dt_Acao; }
			set
            {
                // Null clears the date, unlike the text setters, which turn null into a default.
                if (value != null)
                {
                    // Blank or whitespace-only text resets the date to the current time instead of
                    // being treated as an error.
                    if (string.IsNullOrEmpty(value.ToString().Trim()))
                    {
                        _dt_Acao = DateTime.Now;
                        // Returns early so that the blank text never reaches TryParse.
                        return;
                    }

                    DateTime _dt;
                    // TryParse reads the text with the current culture's date rules.
                    if (!System.DateTime.TryParse(value.ToString(), out _dt))
                    {
                        // On failure only an error is recorded; _dt_Acao keeps whatever it held
                        // before.
                        this.insertError(this.ToString() + ".dt_Acao", value, 2, string.Format("O campo Data aceita apenas datas no formato \"dd/mm/aaaa\" (Ex.: {0:dd/MM/yyyy})", DateTime.Today), this.ToString() + ".dt_Acao");
                    }
                    else
                    {
                        _dt_Acao = _dt;
                    }
                }
                else
                {
                    _dt_Acao = null;
                }
			}
		}
	
		/// <summary>
        /// Aplicativo
        /// </summary>
        [System.ComponentModel.Description("&Aplicativo@")]
        [Updated(false)]
        [Visible(true)]
        [System.ComponentModel.DisplayName("Aplicativo")]
		[Column()]
		public object nm_Aplicativo
		{
			get {  return _nm_Aplicativo.Substring(0, _nm_Aplicativo.Length > 255 ? 255 : _nm_Aplicativo.Length); }
			set
            {
                if (string.IsNullOrEmpty(System.Convert.ToString(value)))
                {
                    value = "";
                }
				_nm_Aplicativo = value.ToString().Substring(0, value.ToString().Length > 255 ? 255 : value.ToString().Length);
			}
		}
	
		/// <summary>
        /// Registro
        /// </summary>
        [System.ComponentModel.Description("Controle Interno do Registro")]
        [Updated(false)]
        [Visible(true)]
        [System.ComponentModel.DisplayName("Registro")]
		[Column()]
		public object cd_Sr
		{
			// Limited to 5 characters, both when stored and when read.
			get {  return _cd_Sr.Substring(0, _cd_Sr.Length > 5 ? 5 : _cd_Sr.Length); }
			set
            {
                if (string.IsNullOrEmpty(System.Convert.ToString(value)))
                {
                    value = "";
                }
				_cd_Sr = value.ToString().Substring(0, value.ToString().Length > 5 ? 5 : value.ToString().Length);
			}
		}
	
		/// <summary>
        /// Controle
        /// </summary>
        [System.ComponentModel.Description("Controle Interno")]
        [Updated(false)]
        [Visible(true)]
        [System.ComponentModel.DisplayName("Controle")]
		[Column()]
		public object cd_Controle
		{
			// Limited to 44 characters, both when stored and when read.
			get {  return _cd_Controle.Substring(0, _cd_Controle.Length > 44 ? 44 : _cd_Controle.Length); }
			set
            {
                if (string.IsNullOrEmpty(System.Convert.ToString(value)))
                {
                    value = "";
                }
				_cd_Controle = value.ToString().Substring(0, value.ToString().Length > 44 ? 44 : value.ToString().Length);
			}
		}
	
	
	
        #region métodos

        /// <summary>
        /// Checks only the four text columns nm_Objeto, nm_Campo, cp_Campo and vl_CampoColuna; the
        /// numeric, date, user, IP and control columns are not checked here.
        /// </summary>
        public bool validateData()
        {
            // Comparing IsNullOrEmpty with _lNot means each check below fires when the text is
            // null or empty.
            bool _lNot = true;
            
            // Because the setters turn null into "", both a never-set column and one set to null
            // fail this check.
            if (string.IsNullOrEmpty(this._nm_Objeto) == _lNot)
            {
                this.insertError(this.ToString() + ".nm_Objeto", 0, 1, "Favor preencher o campo Nome Objeto", this.ToString() + ".validateData()_nm_Objeto");
            }
            
            if (string.IsNullOrEmpty(this._nm_Campo) == _lNot)
            {
                this.insertError(this.ToString() + ".nm_Campo", 0, 1, "Favor preencher o campo Nome Campo", this.ToString() + ".validateData()_nm_Campo");
            }
            
            if (string.IsNullOrEmpty(this._cp_Campo) == _lNot)
            {
                this.insertError(this.ToString() + ".cp_Campo", 0, 1, "Favor preencher o campo Caption", this.ToString() + ".validateData()_cp_Campo");
            }
            
            if (string.IsNullOrEmpty(this._vl_CampoColuna) == _lNot)
            {
                this.insertError(this.ToString() + ".vl_CampoColuna", 0, 1, "Favor preencher o campo Valor do Campo", this.ToString() + ".validateData()_vl_CampoColuna");
            }
            
            // Looks at the whole inherited _mcolError collection, not only the checks above, so
            // the result is true only when that collection holds no entries.
            return this._mcolError.Count == 0;
        }

        /// <summary>
        /// Gives the base class clsLog as the concrete type.
        /// </summary>
        public override Type ThisType()
        {
            return typeof(clsLog);
        }
        
        /// <summary>
        /// Declared without override, unlike ThisType, newRecord and getDataReader.
        /// </summary>
        public string getTableName()
        {
            return "ALMOLog";
        }

        public override void newRecord()
        {
            // Passes a fresh clsLog, whose fields hold their initial values (cd_Sr "0", dt_Acao
            // the time of its construction), together with this row to the inherited fillClass,
            // then sets _mNew.
            this.fillClass(new clsLog(), this);
            this._mNew = true;
        }

        /// <summary>
        /// Returns null for every option and flag, so no reader is produced by this class.
        /// </summary>
        public override System.Data.Common.DbDataReader getDataReader(byte _aOption, bool _aLoadRecord)
        {
            return null;
        }
        #endregion

    }
}
