/*
 * Builds provider-neutral SQL pieces from an entity type's annotated properties, and offers
 * reflection helpers for attributes, property values, display names and table names. BuildQuerys
 * walks the type's properties and reads each same-named value from the event object. It fills four
 * StringBuilders and a DbCommand whose parameters come from the clsMain placeholder methods;
 * callers read the results from the Query* properties afterwards. getCampoWhere turns a filter
 * such as "1;5-9" into literal comparisons joined by OR. Both GetTableName overloads call a
 * getTableName method by reflection and fall back to the type name without its first three
 * characters.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Text;
using PRIDEMEX.General.Error;
using Pridemex.Framework.Core.Complement;
using Pridemex.Usuario.Integracao;
using System.Data.Common;
using System.Data;
using System.Linq;

namespace Pridemex.Framework.Core.General
{
    public sealed class clsGeneral : Pridemex.Framework.Core.Main.clsMain
    {
        private string _mMsg = "";

        public clsGeneral()
            : base()
        {}

        public clsGeneral(string _aConnName)
            : base(_aConnName)
        { }

        public string Message
        {
            set { _mMsg = value; }
            get { return _mMsg; }
        }

        public StringBuilder QueryInsertFields { set; get; }
        public StringBuilder QueryInsertValues { set; get; }
        public StringBuilder QueryUpdate { set; get; }
        public StringBuilder QuerySelect { set; get; }
        public DbCommand QueryCommand { set; get; }

        /// <summary>
        /// The Query* properties are assigned only after every property has been processed, so they
        /// keep their earlier values if any step throws; _Cmd collects parameters as a side effect
        /// and is the command later stored in QueryCommand.
        /// </summary>
        public void BuildQuerys(object _aEvent, Type _TableType, DbCommand _Cmd)
        {
            try
            {
                StringBuilder sbQuerySelect = new StringBuilder();      // Campos que serão adotados em uma consulta (Query) - Model
                StringBuilder sbQueryInsertFields = new StringBuilder();// Campos que serão utilizados em um INSERT - Notação a parte pois em alguns provedores a sequencia pode ser importante.
                StringBuilder sbQueryInsertValues = new StringBuilder();// Valores que serão usados e passados com parametros em uma Query, esse valores estão invertidos levando em base o campos do SQLINSERT
                StringBuilder sbQueryUpdate = new StringBuilder();      // Campos e Valores para serem utilizados em um SQLCUPDATE
                string aSepSelect = "  ";                              // Separador na query SELECT
                string aSepUpdateInsert = "  ";                         // Separador na query UPDATE
                string aTable = GetTableName(_aEvent, _TableType);       // Nome da Tabela Base
                bool _hasAttribute = false;
                bool _isGuidField = false;

                // varre as proriedades
                System.Reflection.PropertyInfo[] properties = _TableType.GetProperties();
                foreach (System.Reflection.PropertyInfo property in properties)
                {
                    // Precondition: every ColumnAttribute property of _TableType needs a
                    // same-named public instance property (any case) on the runtime type of
                    // _aEvent, which may be a different class than _TableType.
                    System.Reflection.PropertyInfo prop = _aEvent.GetType().GetProperty(property.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);

                    // Only properties carrying exactly one ColumnAttribute take part; all others
                    // are skipped entirely.
                    _hasAttribute = HaveAttribute(property, typeof(Pridemex.Framework.Core.Attribute.ColumnAttribute));
                    if (_hasAttribute)
                    {
                        // typeof(System.Nullable) is the static helper class, whose Name
                        // lowercases to "nullable"; it stays the type whenever the value is null,
                        // steering nulls to the plain SELECT branch and to DbType.AnsiString in
                        // convertType2DbType.
                        Type TipoP = typeof(System.Nullable);

                        object PropValue = prop.GetValue(_aEvent, null);
                        if (PropValue != null)
                        {
                            // TipoP becomes the runtime type of the value, e.g. Int32 for a boxed
                            // int, so the switches below dispatch on the actual value rather than
                            // on the declared property type.
                            TipoP = prop.GetValue(_aEvent, null).GetType();
                            PropValue = Convert.ChangeType(prop.GetValue(_aEvent, null), TipoP);
                        }
                        else
                        {
                            PropValue = DBNull.Value;
                        }

                        //monta a instrução SELECT
                        switch (TipoP.Name.ToLower())
                        {
                            // Non-Guid strings are wrapped in COALESCE(..., '') so NULL text reads
                            // back as empty; table "Cliente" and property "Nome" give
                            // "COALESCE(Cliente.Nome, '') AS "Nome"".
                            case "string":
                                _isGuidField = HaveAttribute(property, typeof(Pridemex.Framework.Core.Attribute.GuidAttribute));
                                if (_isGuidField)
                                {
                                    sbQuerySelect.AppendLine(string.Format("{0} {1}.{2} AS \"{2}\"", aSepSelect, aTable, property.Name));
                                }
                                else
                                {
                                    sbQuerySelect.AppendLine(string.Format("{0} COALESCE({1}.{2}, '') AS \"{2}\"", aSepSelect, aTable, property.Name));
                                }
                                break;
                            // These types, including every null value, are selected without
                            // COALESCE, so NULL comes back as is; any other type, such as Int32 or
                            // Decimal, is coalesced to 0 below.
                            case "nullable":
                            case "datetime":
                            case "byte[]":
                            case "dbnull":
                            case "system.dbnull":
                            case "guid":
                                sbQuerySelect.AppendLine(string.Format("{0} {1}.{2} AS \"{2}\"", aSepSelect, aTable, property.Name));
                                break;
                            default:
                                sbQuerySelect.AppendLine(string.Format("{0} COALESCE({1}.{2}, 0) AS \"{2}\"", aSepSelect, aTable, property.Name));
                                break;
                        }

                        // The first SELECT item is prefixed with two spaces and every later one
                        // with ", ", so the list never starts with a comma.
                        aSepSelect = ", ";

                        //monta as instrução de insert e update. se for Identity, será ignorada
                        bool isIdentity = !HaveAttribute(property, typeof(Pridemex.Framework.Core.Attribute.IdentityAttribute));

                        if (isIdentity)
                        {
                            sbQueryInsertFields.AppendLine(aSepUpdateInsert + property.Name);
                            // A column named cd_pridemex (any case) always gets
                            // clsPRIDEMEXGeral.CODIGO_PRIDEMEX in INSERT and UPDATE, whatever the
                            // object holds; the SELECT is unaffected.
                            if (property.Name.ToLower() == "cd_pridemex")
                            {
                                PropValue = clsPRIDEMEXGeral.CODIGO_PRIDEMEX;
                            }
                            // Each column calls buildHoldParameter twice, once per list. For "sql"
                            // the second call finds "@Name" already in the command and only
                            // returns the placeholder; for "odb", "ole" and "pgs" each call adds
                            // its own parameter, so each column contributes two, in
                            // INSERT-then-UPDATE order.
                            switch (TipoP.Name.ToLower())
                            {
                                // The string's current length becomes the parameter size, so "abc"
                                // yields 3; an empty string gives 0, which leaves the size unset.
                                case "string":
                                    sbQueryInsertValues.AppendLine(aSepUpdateInsert + base.buildHoldParameter(property.Name, TipoP, PropValue.ToString().Length, PropValue, ref _Cmd));
                                    sbQueryUpdate.AppendLine(string.Format("{0}{1} = {2}", aSepUpdateInsert, property.Name, base.buildHoldParameter(property.Name, TipoP, PropValue.ToString().Length, PropValue, ref _Cmd)));
                                    break;
                                case "object":
                                    sbQueryInsertValues.AppendLine(aSepUpdateInsert + base.buildHoldParameter(property.Name, typeof(byte[]), 0, PropValue, ref _Cmd));
                                    sbQueryUpdate.AppendLine(string.Format("{0}{1} = {2}", aSepUpdateInsert, property.Name, base.buildHoldParameter(property.Name, typeof(byte[]), 0, PropValue, ref _Cmd)));
                                    break;
                                // Size 0 keeps the provider default; null values arrive here with
                                // the Nullable type and DBNull.Value.
                                default:
                                    sbQueryInsertValues.AppendLine(aSepUpdateInsert + base.buildHoldParameter(property.Name, TipoP, 0, PropValue, ref _Cmd));
                                    sbQueryUpdate.AppendLine(string.Format("{0}{1} = {2}", aSepUpdateInsert, property.Name, base.buildHoldParameter(property.Name, TipoP, 0, PropValue, ref _Cmd)));
                                    break;
                            }
                            // Set only after an included column, so identity columns never
                            // introduce a separator.
                            aSepUpdateInsert = ", ";
                        }

                    }
                }

                //monta o comando sql a partir dos dados coletados  
                QueryInsertFields = sbQueryInsertFields;
                QueryInsertValues = sbQueryInsertValues;
                QueryUpdate = sbQueryUpdate;
                QuerySelect = sbQuerySelect;
                QueryCommand = _Cmd;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Inherited attributes count too; the result is true only for exactly one match, so zero
        /// or several instances both give false.
        /// </summary>
        internal bool HaveAttribute(System.Reflection.PropertyInfo PropertySource, Type AttribType)
        {// busca o atributo informado na propriedade
            object[] CustAttribs = PropertySource.GetCustomAttributes(AttribType, true);    // pesquisa por um atributo do tipo informado
            if (CustAttribs.Length == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Static twin of HaveAttribute with the same exactly-one rule, callable without an
        /// instance, as clsMain does.
        /// </summary>
        public static bool HasAttribute(System.Reflection.PropertyInfo PropertySource, Type AttribType)
        {// busca o atributo informado na propriedade
            object[] CustAttribs = PropertySource.GetCustomAttributes(AttribType, true);    // pesquisa por um atributo do tipo informado
            if (CustAttribs.Length == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the single matching attribute, or null when there is none or more than one.
        /// </summary>
        internal System.Attribute getAttribute(System.Reflection.PropertyInfo PropertySource, Type AttribType)
        {// busca o atributo informado na propriedade
            object[] CustAttribs = PropertySource.GetCustomAttributes(AttribType, true);    // pesquisa por um atributo do tipo informado
            if (CustAttribs.Length == 1)     // se não achou retorna null
            {
                return (System.Attribute)CustAttribs[0];   // retorna o atributo
            }
            return null;
        }

        /// <summary>
        /// Null becomes DBNull.Value so it can be bound as a parameter; a non-null value passes
        /// through Convert.ChangeType to its own runtime type, which yields the same value.
        /// </summary>
        public static object GetPropertyValue(System.Reflection.PropertyInfo property, object instancia)
        {
            object PropValue = property.GetValue(instancia, null);

            if (PropValue != null)
            {
                Type TipoP = PropValue.GetType();
                PropValue = Convert.ChangeType(PropValue, TipoP);
            }
            else
            {
                PropValue = DBNull.Value;
            }
            return PropValue;
        }

        /// <summary>
        /// Reads only a DisplayNameAttribute declared on the property itself (inherit false) and
        /// returns an empty string when there is none.
        /// </summary>
        public static string GetNameProperty(System.Reflection.PropertyInfo property)
        {
            string displayName = string.Empty;
            DisplayNameAttribute attributeDisplayName = property.GetCustomAttributes(typeof(DisplayNameAttribute), false).FirstOrDefault() as DisplayNameAttribute;
            if (attributeDisplayName != null)
            {
                displayName = attributeDisplayName.DisplayName;
            }
            return displayName;
        }

        /// <summary>
        /// ';' separates alternatives and '-' marks an inclusive range. For field "cd" and
        /// "10;20-30" the loop builds " OR cd = '10' OR (cd &gt;= '20' AND cd &lt;= '30')", and
        /// dropping three characters leaves " cd = '10' OR (...)" with a leading space. Null
        /// returns null; an empty string still yields " cd = ''".
        /// </summary>
        public static string getCampoWhere(string nomeCampo, object Valor, bool isMascara)
        {
            if (Valor == null) {
                return null;
            }

            Valor = Valor.ToString().Trim();
            // Runs after Trim, so spaces around ';' or '-' stay inside the items.
            Valor = Valor.ToString().Replace("--", "").Replace("=", "").Replace("'", "''");

            if (isMascara)
            {
                // Mask mode strips '.', ',', '@' and '/', so "12.345/6" becomes "123456"; '-'
                // survives, so ranges still split.
                Valor = Valor.ToString().Replace(".", "").Replace(",", "").Replace("@", "").Replace("/", "");
            }

            string aTexto = string.Empty;
            string[] itens = Valor.ToString().Split(';');
            for (int itemx = 0; itemx < itens.Length; itemx++)
            {
                // Only the first two pieces are used, so "1-2-3" becomes the range 1 to 2.
                string[] subitens = itens[itemx].Split('-');
                if (subitens.Length == 1)
                {
                    aTexto += " OR " + nomeCampo + " = '" + itens[itemx] + "'";
                }
                else
                {
                    aTexto += " OR (" + nomeCampo + " >= '" + subitens[0] + "' AND " + nomeCampo + " <= '" + subitens[1] + "')";
                }
            }

            // Substring(3) removes the leading " OR" of the first item but keeps its following
            // space.
            aTexto = (string.IsNullOrEmpty(aTexto)) ? string.Empty : aTexto.Substring(3);

            return aTexto;
        }

        /// <summary>
        /// Busca o nome da tabela
        /// </summary>
        public static string GetTableName(object _aEvent, Type _tableType)
        {
            try
            {
                // getTableName is looked up as a public method on _tableType and invoked on
                // _aEvent; a missing method or any failure during the call lands in the catch.
                return _tableType.GetMethod("getTableName").Invoke(_aEvent, null).ToString();
            }
            catch
            {
                // Drops the first three characters of the type name, so clsCliente maps to
                // Cliente; a name shorter than three characters throws here.
                return _tableType.Name.Substring(3);
            }
        }

        /// <summary>
        /// Busca o nome da tabela
        /// </summary>
        public static string GetTableName(clsController _controller)
        {
            string nameTable = string.Empty;
            System.Type _tableType = _controller.BaseClassType;
            try
            {
                // Same lookup, but the method comes from the controller's BaseClassType and is
                // invoked on the controller itself, with the same three-character fallback.
                nameTable = _tableType.GetMethod("getTableName").Invoke(_controller, null).ToString();
            }
            catch
            {
                nameTable = _tableType.Name.Substring(3);
            }
            return nameTable;
        }
    }
}
