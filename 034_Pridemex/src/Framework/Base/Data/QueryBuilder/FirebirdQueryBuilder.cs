/*
 * Builds SQL text fragments for the query builder: named parameters prefixed with a colon and the
 * entity name, and generated keys read through a sequence and a RETURNING ... INTO clause, since
 * identity columns are reported as unsupported. It also builds expressions for substrings,
 * concatenation, casts and date or number formatting. PrepareCommandText packs a batch of
 * semicolon-separated statements into one BEGIN ... END block. Each method only formats strings
 * and inserts its arguments verbatim, so callers must pass valid identifiers or expressions.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using Pridemex.Framework.Base.Util;

namespace Pridemex.Framework.Base.Data.QueryBuilder
{
    public class FirebirdQueryBuilder : QueryBuilder
    {
        public FirebirdQueryBuilder(RefletorDinamico rd) : base(rd) { }

        /// <summary>
        /// Example: entity Cliente and name Nome give :Cliente_Nome.
        /// </summary>
        public override string GetParameterName(string name)
        {
            return string.Format(":{0}_{1}", this.EntidadeName, name);
        }

        /// <summary>
        /// Uses GetM with the same suffix so the INTO target matches the output parameter name;
        /// primary key Id and suffix 2 give RETURNING Id INTO :seqId2.
        /// </summary>
        public override string GetLastIdCommand(string sufix = null)
        {
            return string.Format("RETURNING {0} INTO {1}", this.EntAtr.ChavePrimaria, this.GetM(sufix));
        }

        /// <summary>
        /// A null suffix formats as nothing, so key Id yields :seqId.
        /// </summary>
        public override string GetM(string sufix = null)
        {
            return string.Format(":seq{0}{1}", this.EntAtr.ChavePrimaria, sufix);
        }

        public override bool SupportIdentity
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Example: Id gives seq_Id.nextval.
        /// </summary>
        public override string GetSequenceNextVal(string fieldName)
        {
            return string.Format("seq_{0}.nextval", fieldName);
        }

        public override string PrepareCommandText(string cmd)
        {
            var sb = new StringBuilder("BEGIN\n");
            // Any semicolon splits, whatever follows it. RemoveEmptyEntries drops the empty piece
            // after a trailing one, so A;B; becomes BEGIN, A;, B; and END; on separate lines.
            var comands = cmd.Split(new string[] { ";\r\n", "; ", ";\t", ";\n", ";" }, StringSplitOptions.RemoveEmptyEntries);
            string s;
            int b;
            foreach (var item in comands)
            {
                s = item;
                // Repeats until a pass no longer shortens the text, because each Replace of double
                // spaces only halves a run. For example, x, three spaces, =, two spaces, 1 shrinks
                // from 8 to 6 to 5 characters and ends as x = 1.
                do
                {
                    b = s.Length;
                    s = s.Replace("  ", " ").Replace("\r", "").Replace("\n", "").Replace("\t", "");
                } while (s.Length < b);
                sb.AppendFormat("{0};\n", s.Trim());
            }
            sb.Append("END;");
            return sb.ToString();
        }

        /// <summary>
        /// The arguments are swapped in the output: field col and parameter :p give col INTO :p.
        /// </summary>
        public override string GetStringAtrib(string fieldName, string paramName)
        {
            return string.Format("{1} INTO {0}", paramName, fieldName);
        }

        public override string GetSubString(string fieldname, int inicio, int cumprimento)
        {
            return string.Format("SUBSTR({0},{1},{2})", fieldname, inicio, cumprimento);
        }
        /// <summary>
        /// These overloads place the string argument verbatim where the start or length number
        /// would go.
        /// </summary>
        public override string GetSubString(string fieldname, int inicio, string substring)
        {
            return string.Format("SUBSTR({0},{1},{2})", fieldname, inicio, substring);
        }
        public override string GetSubString(string fieldname, string substring, int cumprimento)
        {
            return string.Format("SUBSTR({0},{1},{2})", fieldname, substring, cumprimento);
        }

        public override string GetLenght(string fieldname)
        {
            return string.Format("LENGTH({0})", fieldname);
        }

        /// <summary>
        /// INSTR takes the searched text first, so the field is emitted before the substring
        /// despite the parameter order.
        /// </summary>
        public override string GetIndexOf(string substring, string fieldname)
        {
            return string.Format("INSTR({0},{1})", fieldname, substring);
        }

        public override string GetConcat(params string[] fieldname)
        {
            var concat = string.Empty;

            for (var i = 0; i < fieldname.Length; i++)
            {
                // Each piece is preceded by "||", and the leading one is removed
                // afterwards, so "a","b" give "a||b".
                concat += string.Format("||{0}", fieldname[i]);
            }

            // With no arguments nothing was added, and the empty string is returned unchanged.
            return concat.Length > 0 ? concat.Substring(2) : concat;
        }

        /// <summary>
        /// tamanho is used only for String. DateTime always gets a dd/MM/yyyy mask, and any type
        /// not listed yields an empty string.
        /// </summary>
        public override string Cast(string fieldname, int tamanho, DbType type)
        {
            switch (type)
            {
                case DbType.Int32:
                    return string.Format("CAST({0} AS INTEGER)", fieldname);
                case DbType.Int64:
                case DbType.Currency:
                case DbType.Decimal:
                case DbType.Double:
                    return string.Format("CAST({0} AS NUMBER)", fieldname);
                case DbType.String:
                    return string.Format("CAST({0} AS VARCHAR2({1}))", fieldname, tamanho);
                case DbType.DateTime:
                    return string.Format("TO_DATE({0},{1})", fieldname, "'dd/MM/yyyy'");
                default:
                    return "";
            }
        }

        /// <summary>
        /// Formats with the invariant culture so digits and separators do not depend on the current
        /// thread culture, paired with the matching YYYY-MM-DD HH24:MI:SS mask.
        /// </summary>
        public override string DateConvert(DateTime data)
        {
            return string.Format("TO_DATE('{0}','{1}')", Convert.ToDateTime(data).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), "YYYY-MM-DD HH24:MI:SS");
        }

        public override string DateConvert(string fieldname)
        {
            return string.Format("TO_CHAR({0},'dd/mm/yyyy')", fieldname);
        }

        /// <summary>
        /// Builds a mask of nines: tamanho 5 and digito 2 give TO_CHAR(f, '99999.99'), while digito
        /// 0 leaves a bare trailing point.
        /// </summary>
        public override string NumericConvert(string fieldname, int tamanho, int digito)
        {
            string v1 = string.Empty, v2 = string.Empty;
            var a = 0;
            for (; a < tamanho; a++)
                v1 += "9";
            a = 0;
            for (; a < digito; a++)
                v2 += "9";

            return string.Format("TO_CHAR({0}, '{1}.{2}')", fieldname, v1, v2);
        }

        /// <summary>
        /// Day, Month and Year each extract one component as text and convert it back to a number.
        /// </summary>
        public override string Day(string fieldname)
        {
            return string.Format("TO_NUMBER(TO_CHAR({0}, 'DD'))", fieldname);
        }

        public override string Month(string fieldname)
        {
            return string.Format("TO_NUMBER(TO_CHAR({0}, 'MM'))", fieldname);
        }

        public override string Year(string fieldname)
        {
            return string.Format("TO_NUMBER(TO_CHAR({0}, 'YYYY'))", fieldname);
        }
    }
}
