using System;
using Pridemex.Framework.Base.Data.QueryBuilder;
using Pridemex.Framework.Base.Util;

namespace Pridemex.Framework.Base.Data.QueryBuilder
{
    public class SqlQueryBuilder : QueryBuilder
    {
        public SqlQueryBuilder(RefletorDinamico rd)
            : base(rd)
        {
            
        }
        public override string GetParameterName(string name)
        {
            // Parameter names carry the entity name as a prefix, so columns of different entities
            // in one command do not clash.
            return String.Format("@{0}_{1}", EntidadeName, name);
        }

        public override string GetLastIdCommand(string sufix = null)
        {
            // The suffix goes right after the key name, matching GetM, so the output parameter
            // name matches the one GetM returns.
            return String.Format("; SELECT @{0}{1} = SCOPE_IDENTITY()", EntAtr.ChavePrimaria, sufix);
        }

        public override string GetM(string sufix)
        {
            return String.Format("@{0}{1}", EntAtr.ChavePrimaria, sufix);
        }

        public override bool SupportIdentity { get { return true; } }

        public override string GetSequenceNextVal(string fieldName)
        {
            throw new NotSupportedException();
        }

        public override string PrepareCommandText(string cmd)
        {
            return cmd;
        }

        /// <summary>
        /// Monta a atribuição do campo ao parâmetro.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="paramName"></param>
        /// <returns></returns>
        public override string GetStringAtrib(string fieldName, string paramName)
        {
            // Produces "param = field", the form for reading a column into a variable in a SELECT.
            return string.Format("{0} = {1}", paramName, fieldName);
        }

        /// <summary>
        /// Responsavel por substring de strings.
        /// </summary>
        /// <param name="fieldname">Nome do campo.</param>
        /// <param name="inicio">Posição Inicial.</param>
        /// <param name="cumprimento">Tamanho do string.</param>
        /// <returns>String do Metódo String com a substring.</returns>
        public override string GetSubString(string fieldname, int inicio, int cumprimento)
        {
            // SQL Server SUBSTRING starts at 1, so inicio is passed through as given.
            return String.Format("SUBSTRING({0},{1},{2})", fieldname, inicio, cumprimento);
        }

        /// <summary>
        /// Responsavel por substring de strings.
        /// </summary>
        /// <param name="fieldname">Nome do campo.</param>
        /// <param name="inicio">Posição Inicial.</param>
        /// <param name="substring">String para busca da posição.</param>
        /// <returns></returns>
        public override string GetSubString(string fieldname, int inicio, string substring)
        {
            // The substring argument is inserted as given, so it must already be a valid SQL
            // expression, such as a quoted literal or a column.
            return String.Format("SUBSTRING({0},{1},{2})", fieldname, inicio, substring);
        }

        /// <summary>
        /// Responsavel por substring de strings.
        /// </summary>
        /// <param name="fieldname">Nome do campo.</param>
        /// <param name="substring">String para busca da posição</param>
        /// <param name="cumprimento">Tamanho do string.</param>
        /// <returns></returns>
        public override string GetSubString(string fieldname, string substring, int cumprimento)
        {
            return String.Format("SUBSTRING({0},{1},{2})", fieldname, substring, cumprimento);
        }

        /// <summary>
        /// baseado no campo da pesquisa.
        /// </summary>
        /// <param name="fieldname">Nome do campo.</param>
        /// <returns>String do Length com o nome do campo.</returns>
        public override string GetLenght(string fieldname)
        {
            return String.Format("LEN({0})", fieldname);
        }

        /// <summary>
        /// para verificar se o valor informado existe em uma coluna específica.
        /// </summary>
        /// <param name="substring">String da busca.</param>
        /// <param name="fieldname">Nome do campo.</param>
        /// <returns></returns>
        public override string GetIndexOf(string substring, string fieldname)
        {
            // CHARINDEX takes the text to find first, then the field.
            return String.Format("CHARINDEX({0},{1})", substring, fieldname);
        }

        /// <summary>
        /// Usado para concatenar campos strings no sqlserver.
        /// </summary>
        /// <param name="fieldname">Nome dos campos a serem todos concatenados.</param>
        public override string GetConcat(params string[] fieldname)
        {
            // Joins with "+": ("A","B") gives "A+B", and no fields gives an empty string. A NULL
            // operand makes the whole result NULL in SQL Server.
            string campos = string.Empty;

            for (int i = 0; i < fieldname.Length; i++)
            {
                campos += String.Format("+{0}", fieldname[i]);
            }

            return campos.Length > 0 ? campos.Substring(1) : campos;
        }

        /// <summary>
        /// Utilizado para converter campos.
        /// </summary>
        /// <param name="fieldname">Nome do campo.</param>
        /// <param name="tamanho">Tamanho do campo.</param>
        /// <param name="type">Tipo para o qual o campo será convertido.</param>
        /// <returns></returns>
        public override string Cast(string fieldname, int tamanho, System.Data.DbType type)
        {
            switch (type)
            {
                case System.Data.DbType.Int32: return String.Format("CAST({0} AS INT)", fieldname);
                case System.Data.DbType.Currency: return String.Format("CAST({0} AS MONEY)", fieldname);
                case System.Data.DbType.Decimal:
                case System.Data.DbType.Double: return String.Format("CAST({0} AS FLOAT)", fieldname);
                // Int64 becomes DECIMAL with no precision given, which uses the server default of
                // scale 0.
                case System.Data.DbType.Int64: return String.Format("CAST({0} AS DECIMAL)", fieldname);
                case System.Data.DbType.String: return String.Format("CAST({0} AS VARCHAR({1}))", fieldname, tamanho);
                // The size argument is passed to Format but not used in the DATETIME output.
                case System.Data.DbType.DateTime: return String.Format("CAST({0} AS DATETIME)", fieldname, tamanho);
                // Types not listed return an empty string, not an exception.
                default: return "";
            }
        }

        /// <summary>
        /// Com ela é possivel converter uma data informada.
        /// </summary>
        /// <param name="data">Data a ser convertida.</param>
        public override string DateConvert(DateTime data)
        {
            // Style 102 reads yyyy-MM-dd, so the text is the same whatever the client culture;
            // milliseconds are dropped.
            return String.Format("CONVERT(DATETIME,'{0}',102)", data.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        /// <summary>
        /// Com ela é possivel converter uma data.
        /// </summary>
        /// <param name="fieldname">Nome do campo a ser convertido.</param>
        public override string DateConvert(string fieldname)
        {
            // Style 103 gives dd/mm/yyyy in 10 characters, with no time part.
            return String.Format("CONVERT(VARCHAR(10),{0},103)", fieldname);
        }

        /// <summary>
        /// Com ela é possivel converter um campo do tipo numeric.
        /// </summary>
        /// <param name="fieldname">Nome  do campo.</param>
        /// <param name="tamanho">Tamanho do campo.</param>
        /// <param name="digito">numero de digitos.</param>
        /// <returns>status em numeric.</returns>
        /// é exemplo 7 numeros inteiros + 2 decimais entao tamanho é igual a 9 e digito 2.
        public override string NumericConvert(string fieldname, int tamanho, int digito)
        {
            // tamanho is the total digit count including decimals: 7 integers and 2 decimals give
            // DECIMAL(9,2).
            return String.Format("CAST({0} AS DECIMAL({1},{2}))", fieldname, tamanho, digito);
        }

        /// <summary>
        /// Com ela é possivel achar o dia de um campo.
        /// </summary>
        /// <param name="fieldname">Nome do campo.</param>
        /// <returns>retorna o dia.</returns>
        public override string Day(string fieldname)
        {
            return String.Format("DAY({0})", fieldname);
        }

        /// <summary>
        /// Com ela é possivel achar o mes de um campo.
        /// </summary>
        /// <param name="fieldname">Nome do campo.</param>
        /// <returns>retorna o Mes.</returns>
        public override string Month(string fieldname)
        {
            return String.Format("MONTH({0})", fieldname);
        }

        /// <summary>
        /// Com ela é possivel achar o ano de um campo.
        /// </summary>
        /// <param name="fieldname">Nome do campo.</param>
        /// <returns>Retorna o ano.</returns>
        public override string Year(string fieldname)
        {
            return String.Format("YEAR({0})", fieldname);
        }
    }
}
