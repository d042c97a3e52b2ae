/*
 * Holds one row of the PRIDEMEXLogCampoTipo table. Its three properties are typed as object so
 * they accept any value; each setter parses or trims the value into a typed field and records a
 * problem through insertError instead of throwing. Attributes mark the column, key, identity,
 * visibility and display name of each property for the framework's reflection-based loading and
 * query building. validateData adds required-field errors and reports success only when the whole
 * error collection is empty, so conversion errors from the setters also block saving.
 */
using System;
using Pridemex.Framework.Core.Attribute;

namespace Pridemex.Framework.Core.Log.Table
{
    public class clsLogCampoTipo : clsController
    {
        #region Atributos/Propriedades
        //Navigation Properties

        //Scalar Properties
        private short _id_CampoTipo;
        [Column]
        [Visible(false)]
        [Updated(false)]
        [System.ComponentModel.Description("&ID@KEY@IDENTITY")]
        [System.ComponentModel.DisplayName("ID")]
        [Key]
        [Identity]
        public object id_CampoTipo
        {
            get
            {
                return _id_CampoTipo;
            }

            set
            {
                // Null becomes an empty string, which TryParse rejects, so a null ID is logged as
                // an error. A failed parse also leaves the field at 0; for example, "40000"
                // exceeds short.MaxValue (32767) and fails.
                if (value == null) value = "";

                if (!(short.TryParse(value.ToString(), out _id_CampoTipo)))
                {
                    insertError(ToString() + ".id_CampoTipo", value, 2, "O campo ID aceita apenas números no intervalo de 0 até " + short.MaxValue, ToString() + ".id_CampoTipo", 0);
                }
            }
        }
        private short _cd_CampoTipo;
        [System.ComponentModel.Description("&Código@")]
        [Column]
        [Visible(true)]
        [Updated(false)]
        [System.ComponentModel.DisplayName("Código")]
        public object cd_CampoTipo
        {
            get
            {
                return _cd_CampoTipo;
            }

            set
            {
                if (value == null) value = "";

                // Same conversion rule as the ID: null, text or an out-of-range number logs an
                // error and leaves 0.
                if (!(short.TryParse(value.ToString(), out _cd_CampoTipo)))
                {
                    insertError(ToString() + ".cd_CampoTipo", value, 2, "O campo Código aceita apenas números no intervalo de 0 até " + short.MaxValue, ToString() + ".cd_CampoTipo", 0);
                }
            }
        }
        private String _nm_CampoTipo = string.Empty;
        [System.ComponentModel.Description("&Nome@")]
        [Column]
        [Visible(true)]
        [Updated(false)]
        [System.ComponentModel.DisplayName("Nome")]
        public object nm_CampoTipo
        {
            get
            {
                // Trimmed on read as well as on write: a 300-character value yields only its first
                // 250 characters.
                return _nm_CampoTipo.Substring(0, (_nm_CampoTipo.Length > 250 ? 250 : _nm_CampoTipo.Length));
            }

            set
            {
                // Null or empty is stored as an empty string without an error; the required-name
                // check happens only in validateData.
                if (string.IsNullOrEmpty(Convert.ToString(value))) value = "";

                // Text longer than 250 characters is cut silently, with no error recorded.
                _nm_CampoTipo = value.ToString().Substring(0, (value.ToString().Length > 250 ? 250 : value.ToString().Length));
            }
        }



        #endregion

        #region Construtores

        public clsLogCampoTipo() { }

        /// <summary>
        /// Construtor contendo o container do navegador atual
        /// </summary>
        /// <param name="_oContainer"></param>
        public clsLogCampoTipo(object _oContainer)
        {
            // LoadClassTable fills the properties from the container, so the setters' conversion
            // rules apply to each value.
            this.LoadClassTable(_oContainer, this, null);
        }
        #endregion

        #region Public

        /// <summary>
        /// Método responsável validar os dados antes de uma instrução SQL
        /// </summary>
        /// <returns></returns>
        public bool validateData()
        {
            bool _boInsert = true;

            // valida se o campo id_campoTipo foi preenchido
            if (_id_CampoTipo <= 0)
            {
                // Zero or a negative number counts as not filled; 0 is also what a failed parse
                // leaves, so one bad input can log two errors.
                insertError(ToString() + ".id_CampoTipo", 0, 1, "Favor preencher o campo ID", ToString() + ".validateData()_id_CampoTipo", 0);
            }

            // valida se o campo cd_campoTipo foi preenchido
            if (_cd_CampoTipo <= 0)
            {
                insertError(ToString() + ".cd_CampoTipo", 0, 1, "Favor preencher o campo Código", ToString() + ".validateData()_cd_CampoTipo", 0);
            }

            // valida se o campo nm_campoTipo é diferente de empty
            if (string.IsNullOrEmpty(_nm_CampoTipo) == _boInsert)
            {
                // _boInsert is always true here, so this fires exactly when the name is empty.
                insertError(ToString() + ".nm_CampoTipo", 0, 1, "Favor preencher o campo Nome", ToString() + ".validateData()_nm_CampoTipo", 0);
            }

            // Counts every error in the collection, including setter errors and any copied in
            // earlier, not only the three checks above.
            return _mcolError.Count == 0;
        }

        //Método tem por finalidade retornar o tipo da classe
        public override Type ThisType()
        {
            return typeof(clsLogCampoTipo);
        }

        //Método tem por finalidade retornar o nome da tabela
        public string getTableName()
        {
            return "PRIDEMEXLogCampoTipo";
        }

        public override void newRecord()
        {
            // Resets every mapped value to the defaults of a fresh instance and marks the record
            // as new.
            fillClass(new clsLogCampoTipo(), this);
            _mNew = true;
        }

        public override System.Data.Common.DbDataReader getDataReader(byte _aOption, bool _aLoadRecord)
        {
            // Returns null for every option; this class runs no query of its own.
            return null;
        }

        #endregion
    }
}
