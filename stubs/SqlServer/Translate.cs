// Stand-in for SQL Server: a TDS server that hands every statement to PostgreSQL (Npgsql).
// This file: the T-SQL -> PostgreSQL text translation of one statement. It rewrites only the
// T-SQL forms this code base and EF6's SQL Server provider send (bracketed names, dbo., N'',
// TOP, ISNULL, CAST/CONVERT types, date functions, COUNT -> int, APPLY, INSERT/DELETE without
// INTO/FROM, @variables -> $n parameters, DDL types/IDENTITY/ON [PRIMARY]). Everything else is
// passed through; string +, mixed-type comparisons and T-SQL functions are provided inside
// PostgreSQL by sql/compat.sql.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    /// <summary>Allocates $n placeholders for @variables (and @@ values) used in one statement.</summary>
    public sealed class Binder
    {
        public readonly List<string> Names = new List<string>();
        public string Param(string name)
        {
            string k = name.ToLowerInvariant();
            int i = Names.IndexOf(k);
            if (i < 0) { Names.Add(k); i = Names.Count - 1; }
            return "$" + (i + 1);
        }
    }

    public sealed class Translator
    {
        readonly List<Tok> t;
        readonly Binder b;
        readonly Dictionary<int, string> inserts = new Dictionary<int, string>();
        /// <summary>Returns the current PostgreSQL type (format_type) of table.column, or null.</summary>
        public Func<string, string, string> ColumnType;

        public Translator(List<Tok> toks, Binder binder) { t = toks; b = binder; }

        static readonly HashSet<string> PgReserved = new HashSet<string>(
            ("all analyse analyze and any array as asc asymmetric both case cast check collate column constraint create " +
             "current_catalog current_date current_role current_time current_timestamp current_user default deferrable desc " +
             "distinct do else end except false fetch for foreign from grant group having in initially intersect into lateral " +
             "leading limit localtime localtimestamp not null offset on only or order placing primary references returning select " +
             "session_user some symmetric table then to trailing true union unique user using variadic when where window with " +
             "authorization binary collation concurrently cross current_schema freeze full ilike inner is isnull join left like " +
             "natural notnull outer overlaps right similar tablesample verbose").Split(' '));
        // words PostgreSQL reserves that T-SQL code may use as plain names
        static readonly HashSet<string> PgOnlyReserved = new HashSet<string>(
            "analyse array asymmetric both do freeze ilike lateral leading limit localtime localtimestamp notnull overlaps placing returning similar symmetric trailing variadic verbose window".Split(' '));

        static readonly Regex SimpleIdent = new Regex("^[a-z_][a-z0-9_$]*$");

        public static string Ident(Tok x)
        {
            // Every name is lower-cased, so column names and aliases reach the client in lower
            // case, whereas SQL Server returns them in the case they were written in.
            string lower = x.T.ToLowerInvariant();
            if (x.K == TK.QIdent)
                return SimpleIdent.IsMatch(lower) && !PgReserved.Contains(lower) ? lower : "\"" + lower.Replace("\"", "\"\"") + "\"";
            if (lower.StartsWith("#") || PgOnlyReserved.Contains(lower)) return "\"" + lower + "\"";
            return lower;
        }
        public static string IdentName(string s) => Ident(new Tok(TK.QIdent, s));

        public static string Lit(string s) => "'" + s.Replace("'", "''") + "'";

        int Match(int i)
        {
            int d = 0;
            for (int j = i; j < t.Count; j++)
            {
                if (t[j].K == TK.LParen) d++;
                else if (t[j].K == TK.RParen) { d--; if (d == 0) return j; }
            }
            throw new TSqlException(102, "Incorrect syntax: unbalanced parentheses");
        }

        /// <summary>Splits (s..e) at depth-0 commas.</summary>
        List<(int s, int e)> SplitArgs(int s, int e)
        {
            var r = new List<(int, int)>();
            int d = 0, st = s;
            for (int j = s; j < e; j++)
            {
                if (t[j].K == TK.LParen) d++;
                else if (t[j].K == TK.RParen) d--;
                else if (t[j].K == TK.Comma && d == 0) { r.Add((st, j)); st = j + 1; }
            }
            if (e > st) r.Add((st, e));
            return r;
        }

        public string All() => Expr(0, t.Count);

        static readonly HashSet<string> NotPlain = new HashSet<string>(
            "JOIN APPLY ORDER GROUP HAVING UNION EXCEPT INTERSECT DISTINCT INTO FOR OPTION".Split(' '));
        static readonly HashSet<string> Aggregates = new HashSet<string>(
            "COUNT COUNT_BIG SUM MIN MAX AVG STDEV STDEVP VAR VARP STRING_AGG CHECKSUM_AGG GROUPING".Split(' '));

        /// <summary>A plain scan: SELECT [TOP n] ... FROM one table [[AS] alias] [WITH (hints)] [WHERE ...], with no join,
        /// grouping, aggregate, DISTINCT, ORDER BY or set operator at its level. Gives the table's name token and the
        /// token its columns go by, else null.</summary>
        public static (Tok table, Tok name)? PlainScan(List<Tok> t)
        {
            if (t.Count == 0 || !t[0].Is("SELECT")) return null;
            int d = 0, from = -1;
            for (int i = 0; i < t.Count; i++)
            {
                var x = t[i];
                if (x.K == TK.LParen) d++;
                else if (x.K == TK.RParen) d--;
                else if (x.K == TK.Word && i + 1 < t.Count && t[i + 1].K == TK.LParen && Aggregates.Contains(x.U)) return null;
                else if (d == 0 && x.K == TK.Word && NotPlain.Contains(x.U)) return null;
                else if (d == 0 && from >= 0 && x.K == TK.Comma) return null;
                else if (d == 0 && from < 0 && x.Is("FROM")) from = i;
            }
            int k = from + 1;
            if (from < 0 || k >= t.Count || !t[k].IsIdent) return null;
            while (k + 2 < t.Count && t[k + 1].K == TK.Dot) k += t[k + 2].K == TK.Dot ? 3 : 2;
            Tok table = t[k], name = table;
            k++;
            if (k < t.Count && t[k].Is("AS")) k++;
            if (k < t.Count && t[k].IsIdent && !t[k].Is("WHERE") && !t[k].Is("WITH")) name = t[k++];
            if (k + 1 < t.Count && t[k].Is("WITH") && t[k + 1].K == TK.LParen)
            {
                int dd = 0;
                for (k++; k < t.Count; k++) { if (t[k].K == TK.LParen) dd++; else if (t[k].K == TK.RParen && --dd == 0) { k++; break; } }
            }
            return k >= t.Count || t[k].K == TK.Semi || t[k].Is("WHERE") ? (table, name) : null;
        }

        static void Add(StringBuilder sb, string s)
        {
            if (s.Length == 0) return;
            if (sb.Length > 0)
            {
                char last = sb[sb.Length - 1];
                if (!(last == '.' || last == '(' || s[0] == '.' || s[0] == ')' || s[0] == ',' || last == ' ')) sb.Append(' ');
            }
            sb.Append(s);
        }

        public string Expr(int s, int e)
        {
            var sb = new StringBuilder();
            for (int i = s; i < e; i++)
            {
                if (inserts.TryGetValue(i, out var ins)) { Add(sb, ins); inserts.Remove(i); }
                var x = t[i];
                var next = i + 1 < e ? t[i + 1] : null;
                switch (x.K)
                {
                    case TK.Str: Add(sb, Lit(x.T)); break;
                    case TK.Num: Add(sb, x.T); break;
                    case TK.Bin: Add(sb, "'\\x" + x.T + "'::bytea"); break;
                    case TK.Var: Add(sb, b.Param(x.T)); break;
                    case TK.SysVar:
                        switch (x.U)
                        {
                            case "@@IDENTITY": Add(sb, "scope_identity()"); break;
                            case "@@SPID": Add(sb, "pg_backend_pid()"); break;
                            // @@ERROR and @@OPTIONS always give 0 here; SQL Server gives the last
                            // statement's error number and the bitmask of the session's SET
                            // options.
                            case "@@ERROR": case "@@OPTIONS": Add(sb, "0"); break;
                            // A fixed name, where SQL Server gives the name of its own instance.
                            case "@@SERVERNAME": case "@@SERVICENAME": Add(sb, "'SQLSTANDIN'"); break;
                            case "@@LANGUAGE": Add(sb, "'us_english'"); break;
                            case "@@DATEFIRST": Add(sb, "7"); break;
                            case "@@MAX_PRECISION": Add(sb, "38"); break;
                            default: Add(sb, b.Param(x.T)); break; // @@ROWCOUNT, @@TRANCOUNT, @@VERSION
                        }
                        break;
                    case TK.LParen: Add(sb, "("); break;
                    case TK.RParen: Add(sb, ")"); break;
                    case TK.Comma: Add(sb, ","); break;
                    case TK.Semi: break;
                    case TK.Dot: Add(sb, "."); break;
                    case TK.Op:
                        switch (x.T)
                        {
                            case "!<": Add(sb, ">="); break;
                            case "!>": Add(sb, "<="); break;
                            case "^": Add(sb, "#"); break;
                            default: Add(sb, x.T); break;
                        }
                        break;
                    case TK.QIdent:
                        if (IsDbo(i)) { i++; break; }
                        Add(sb, Ident(x));
                        break;
                    case TK.Word:
                        i = Word(sb, i, e);
                        break;
                }
            }
            if (inserts.TryGetValue(e, out var end)) { Add(sb, end); inserts.Remove(e); }
            return sb.ToString();
        }

        bool IsDbo(int i) => i + 1 < t.Count && t[i + 1].K == TK.Dot && t[i].T.Equals("dbo", StringComparison.OrdinalIgnoreCase);

        /// <summary>Translates a word at i (keyword, name or function call); returns the last index consumed.</summary>
        int Word(StringBuilder sb, int i, int e)
        {
            var x = t[i];
            string u = x.U;
            var next = i + 1 < e ? t[i + 1] : null;
            // db.dbo.table / db..table
            if (next != null && next.K == TK.Dot && i + 3 < e && t[i + 2].IsIdent && t[i + 2].T.Equals("dbo", StringComparison.OrdinalIgnoreCase) && t[i + 3].K == TK.Dot)
                return i + 3;
            if (next != null && next.K == TK.Dot && i + 2 < e && t[i + 2].K == TK.Dot) return i + 2;
            if (IsDbo(i)) return i + 1;
            if (next != null && next.K == TK.Dot && i + 2 < e && t[i + 2].IsIdent)
            {
                if (u == "INFORMATION_SCHEMA") { Add(sb, "tsql_information_schema." + t[i + 2].T.ToLowerInvariant()); return i + 2; }
                if (u == "SYS") { Add(sb, "tsql_sys." + t[i + 2].T.ToLowerInvariant()); return i + 2; }
            }
            if (next != null && next.K == TK.LParen) return Function(sb, i, e);
            switch (u)
            {
                case "CURRENT_TIMESTAMP": Add(sb, "LOCALTIMESTAMP"); return i;
                case "SELECT": return Select(sb, i, e);
                case "INSERT":
                    Add(sb, "INSERT");
                    if (next == null || !next.Is("INTO")) Add(sb, "INTO");
                    return i;
                case "DELETE":
                    Add(sb, "DELETE");
                    if (next != null && !next.Is("FROM") && (i == 0 || !t[i - 1].Is("ON"))) Add(sb, "FROM");
                    return i;
                // COLLATE and the collation name after it are dropped, so comparisons and sorts
                // use the column's own rules instead of the named collation SQL Server would
                // apply.
                case "COLLATE": return i + 1;
                case "WITH":
                    // Table hints in WITH (...) are skipped as a whole, so none of the locking or
                    // index choices SQL Server would make from them take effect.
                    if (next != null && next.K == TK.LParen && i + 2 < e && t[i + 2].K == TK.Word &&
                        "NOLOCK ROWLOCK UPDLOCK HOLDLOCK READPAST PAGLOCK TABLOCK TABLOCKX NOWAIT READUNCOMMITTED READCOMMITTED SERIALIZABLE INDEX XLOCK".Split(' ').Contains(t[i + 2].U))
                        return Match(i + 1);
                    break;
                case "NOLOCK": return i;
                case "SYSLOGINS": case "SYSUSERS": case "SYSOBJECTS": Add(sb, "tsql_sys." + x.T.ToLowerInvariant()); return i;
                case "CROSS":
                    if (next != null && next.Is("APPLY")) { Add(sb, "CROSS JOIN LATERAL"); return i + 1; }
                    break;
                case "OUTER":
                    if (next != null && next.Is("APPLY"))
                    {
                        Add(sb, "LEFT JOIN LATERAL");
                        int open = i + 2;
                        if (open < e && t[open].K == TK.LParen)
                        {
                            int close = Match(open);
                            int pos = close + 1;
                            if (pos < t.Count && t[pos].Is("AS")) pos += 2;
                            else if (pos < t.Count && t[pos].K == TK.QIdent) pos += 1;
                            inserts[pos] = "ON TRUE";
                        }
                        return i + 1;
                    }
                    break;
            }
            Add(sb, Ident(x));
            return i;
        }

        int Select(StringBuilder sb, int i, int e)
        {
            Add(sb, "SELECT");
            int j = i + 1;
            if (j < e && (t[j].Is("DISTINCT") || t[j].Is("ALL"))) { Add(sb, t[j].U); j++; }
            if (j < e && t[j].Is("TOP"))
            {
                int xs, xe, after;
                if (t[j + 1].K == TK.LParen) { xs = j + 2; xe = Match(j + 1); after = xe + 1; }
                else { xs = j + 1; xe = j + 2; after = j + 2; }
                if (after < e && t[after].Is("PERCENT")) throw new TSqlException(50000, "TOP PERCENT is not supported by the SQL Server stand-in");
                // WITH TIES is dropped, so LIMIT returns exactly n rows, while SQL Server also
                // returns the rows that tie with the last one on the ORDER BY.
                if (after + 1 < e && t[after].Is("WITH") && t[after + 1].Is("TIES")) after += 2;
                string lim = Expr(xs, xe);
                // end of this SELECT: closing paren of the enclosing group, UNION/EXCEPT/INTERSECT, ';' or end
                int d = 0, k = after;
                for (; k < t.Count; k++)
                {
                    var y = t[k];
                    if (y.K == TK.LParen) d++;
                    else if (y.K == TK.RParen) { if (d == 0) break; d--; }
                    else if (d == 0 && (y.K == TK.Semi || y.Is("UNION") || y.Is("EXCEPT") || y.Is("INTERSECT"))) break;
                }
                inserts[k] = "LIMIT (" + lim + ")";
                return after - 1;
            }
            return j - 1;
        }

        static readonly Dictionary<string, string> Renames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["ISNULL"] = "coalesce", ["NEWID"] = "gen_random_uuid", ["COUNT_BIG"] = "count", ["RAND"] = "random",
            ["CEILING"] = "ceil", ["SUSER_SNAME"] = "tsql_user_name", ["USER_NAME"] = "tsql_user_name", ["SUSER_NAME"] = "tsql_user_name",
            ["HOST_NAME"] = "tsql_host_name", ["ATN2"] = "atan2", ["LOG"] = "ln", ["LOG10"] = "log",
        };

        int Function(StringBuilder sb, int i, int e)
        {
            var x = t[i];
            string u = x.U;
            int open = i + 1, close = Match(open);
            var args = SplitArgs(open + 1, close);
            switch (u)
            {
                case "CAST":
                case "TRY_CAST":
                    {
                        int asPos = -1, d = 0;
                        for (int k = open + 1; k < close; k++)
                        {
                            if (t[k].K == TK.LParen) d++; else if (t[k].K == TK.RParen) d--;
                            else if (d == 0 && t[k].Is("AS")) asPos = k;
                        }
                        if (asPos < 0) break;
                        Add(sb, "CAST(" + Expr(open + 1, asPos) + " AS " + MapType(asPos + 1, close, "cast") + ")");
                        return close;
                    }
                case "CONVERT":
                case "TRY_CONVERT":
                    {
                        if (args.Count < 2) break;
                        string ty = MapType(args[0].s, args[0].e, "cast");
                        string v = Expr(args[1].s, args[1].e);
                        string fmt = null;
                        if (args.Count > 2 && int.TryParse(Expr(args[2].s, args[2].e), out int style)) fmt = DateStyle(style);
                        bool toText = ty == "text" || ty.StartsWith("varchar") || ty.StartsWith("char");
                        if (fmt != null && toText) Add(sb, "CAST(to_char(CAST(" + v + " AS timestamp), '" + fmt + "') AS " + ty + ")");
                        else if (fmt != null && (ty == "timestamp" || ty == "date")) Add(sb, "CAST(to_timestamp(CAST(" + v + " AS text), '" + fmt + "') AS " + ty + ")");
                        else Add(sb, "CAST(" + v + " AS " + ty + ")");
                        return close;
                    }
                case "COUNT":
                    if (close + 2 < t.Count && t[close + 1].Is("OVER") && t[close + 2].K == TK.LParen)
                    {
                        int ov = Match(close + 2);
                        Add(sb, "CAST(count(" + Expr(open + 1, close) + ") OVER (" + Expr(close + 3, ov) + ") AS integer)");
                        return ov;
                    }
                    Add(sb, "CAST(count(" + Expr(open + 1, close) + ") AS integer)");
                    return close;
                case "GETDATE": case "SYSDATETIME": Add(sb, "LOCALTIMESTAMP"); return close;
                case "GETUTCDATE": case "SYSUTCDATETIME": Add(sb, "(now() AT TIME ZONE 'utc')"); return close;
                case "SYSDATETIMEOFFSET": Add(sb, "now()"); return close;
                case "DATEADD": case "DATEDIFF": case "DATEPART": case "DATENAME":
                    {
                        var parts = new List<string> { Lit(t[args[0].s].T.ToLowerInvariant()) };
                        for (int k = 1; k < args.Count; k++) parts.Add(Expr(args[k].s, args[k].e));
                        Add(sb, u.ToLowerInvariant() + "(" + string.Join(", ", parts) + ")");
                        return close;
                    }
                case "IIF":
                    if (args.Count == 3)
                    {
                        Add(sb, "(CASE WHEN " + Expr(args[0].s, args[0].e) + " THEN " + Expr(args[1].s, args[1].e) + " ELSE " + Expr(args[2].s, args[2].e) + " END)");
                        return close;
                    }
                    break;
                case "ISNULL":
                    // ISNULL(x, <integer>) gives the integer in x's type, as SQL Server converts it (0 as a
                    // datetime is 1900-01-01); coalesce alone would refuse a date or text column with a number
                    if (args.Count == 2 && args[1].e - args[1].s == 1 && t[args[1].s].K == TK.Num && t[args[1].s].T.All(char.IsDigit))
                    {
                        string v = Expr(args[0].s, args[0].e);
                        Add(sb, "coalesce(" + v + ", tsql_isnull_default(" + v + ", " + t[args[1].s].T + "))");
                        return close;
                    }
                    break;
                // chr accepts any Unicode code point, whereas SQL Server's CHAR gives NULL for
                // values outside 0 to 255.
                case "CHAR": case "NCHAR":
                    Add(sb, "chr(" + Expr(open + 1, close) + ")"); return close;
            }
            string name = Renames.TryGetValue(u, out var rn) ? rn : x.T.ToLowerInvariant();
            Add(sb, name + "(" + Expr(open + 1, close) + ")");
            return close;
        }

        static string DateStyle(int style)
        {
            switch (style)
            {
                case 1: return "MM/DD/YY"; case 3: return "DD/MM/YY";
                case 23: return "YYYY-MM-DD";
                case 101: return "MM/DD/YYYY"; case 102: return "YYYY.MM.DD"; case 103: return "DD/MM/YYYY";
                case 104: return "DD.MM.YYYY"; case 105: return "DD-MM-YYYY"; case 106: return "DD Mon YYYY";
                case 108: return "HH24:MI:SS"; case 110: return "MM-DD-YYYY"; case 111: return "YYYY/MM/DD";
                case 112: return "YYYYMMDD"; case 120: return "YYYY-MM-DD HH24:MI:SS"; case 121: return "YYYY-MM-DD HH24:MI:SS.MS";
                case 126: return "YYYY-MM-DD\"T\"HH24:MI:SS.MS";
                default: return null;
            }
        }

        /// <summary>Maps a T-SQL type (tokens s..e) to PostgreSQL. ctx "ddl"/"var" use citext for character types.</summary>
        public string MapType(int s, int e, string ctx)
        {
            string name = t[s].T.ToLowerInvariant();
            var args = new List<string>();
            if (s + 1 < e && t[s + 1].K == TK.LParen)
                for (int k = s + 2; k < e && t[k].K != TK.RParen; k++) if (t[k].K != TK.Comma) args.Add(t[k].T.ToLowerInvariant());
            return MapTypeName(name, args, ctx);
        }

        public static string MapTypeName(string name, List<string> args, string ctx)
        {
            bool max = args.Count > 0 && args[0] == "max";
            switch (name)
            {
                case "int": case "integer": return "integer";
                case "bigint": return "bigint";
                // smallint accepts negative values and values above 255, which SQL Server's
                // tinyint rejects.
                case "smallint": case "tinyint": return "smallint";
                case "bit": return "boolean";
                case "decimal": case "numeric": case "dec":
                    return args.Count == 0 ? "numeric(18,0)" : args.Count == 1 ? "numeric(" + args[0] + ",0)" : "numeric(" + args[0] + "," + args[1] + ")";
                case "money": return "numeric(19,4)";
                case "smallmoney": return "numeric(10,4)";
                case "float": return args.Count > 0 && int.TryParse(args[0], out int fl) && fl <= 24 ? "real" : "double precision";
                case "real": return "real";
                // timestamp keeps microseconds, while SQL Server's datetime rounds to steps of
                // about 3 ms and smalldatetime to the minute, so stored values can differ.
                case "datetime": case "datetime2": case "smalldatetime": return "timestamp";
                case "date": return "date";
                case "time": return "time";
                case "datetimeoffset": return "timestamptz";
                case "char": case "nchar":
                    // In DDL and variables the length is dropped: citext takes strings of any
                    // length, without the space padding or length errors of SQL Server's
                    // fixed-length types.
                    if (ctx != "cast") return "citext";
                    return args.Count > 0 ? "char(" + args[0] + ")" : "char(1)";
                case "varchar": case "nvarchar":
                    // varchar(n) and nvarchar(n) also lose their limit here, so longer values are
                    // stored instead of failing as in SQL Server.
                    if (ctx != "cast") return "citext";
                    return args.Count > 0 && !max ? "varchar(" + args[0] + ")" : "text";
                case "text": case "ntext": case "sysname": case "xml": case "sql_variant":
                    return ctx != "cast" ? "citext" : "text";
                case "uniqueidentifier": return "uuid";
                // rowversion and timestamp become plain bytea that nothing fills in, unlike SQL
                // Server, which sets a new row version on every insert and update.
                case "varbinary": case "binary": case "image": case "rowversion": case "timestamp": return "bytea";
                default: return name;
            }
        }

        // ================= DDL =================

        /// <summary>Translates CREATE TABLE / ALTER TABLE / CREATE INDEX / DROP INDEX. Returns null for a no-op.</summary>
        public List<string> Ddl(List<(string table, string column)> names)
        {
            var r = new List<string>();
            if (t[0].Is("CREATE") && t[1].Is("TABLE")) { r.Add(CreateTable(names)); return r; }
            if (t[0].Is("ALTER") && t[1].Is("TABLE")) return AlterTable(names);
            if (t[0].Is("CREATE") && (t.Skip(1).Take(3).Any(x => x.Is("INDEX")))) { r.Add(CreateIndex()); return r; }
            if (t[0].Is("DROP") && t[1].Is("INDEX"))
            {
                // DROP INDEX name ON table | DROP INDEX table.name
                int onPos = t.FindIndex(x => x.Is("ON"));
                string idx = onPos > 0 ? Ident(t[onPos + 1]) + "_" + Ident(t[2]) : Ident(t[2]) + "_" + Ident(t[4]);
                // IF EXISTS makes dropping a missing index succeed silently; SQL Server's DROP
                // INDEX without IF EXISTS fails.
                r.Add("DROP INDEX IF EXISTS " + idx.Replace("\"", ""));
                return r;
            }
            r.Add(All());
            return r;
        }

        (string sql, int next) TableName(int i)
        {
            Tok last = null;
            while (i < t.Count && t[i].IsIdent)
            {
                last = t[i]; i++;
                if (i < t.Count && t[i].K == TK.Dot) { while (i < t.Count && t[i].K == TK.Dot) i++; continue; }
                break;
            }
            if (last == null) throw new TSqlException(102, "Incorrect syntax: table name expected");
            return (Ident(last), i);
        }

        string TableRaw(int i)
        {
            string last = null;
            while (i < t.Count && t[i].IsIdent)
            {
                last = t[i].T; i++;
                if (i < t.Count && t[i].K == TK.Dot) { while (i < t.Count && t[i].K == TK.Dot) i++; continue; }
                break;
            }
            return last;
        }

        string CreateTable(List<(string, string)> names)
        {
            var (tbl, i) = TableName(2);
            string raw = TableRaw(2);
            names.Add((raw, null));
            // Both # and ## names become session-local TEMP tables, though a ## table in SQL
            // Server is global and visible to other sessions.
            bool temp = raw.StartsWith("#");
            if (t[i].K != TK.LParen) throw new TSqlException(102, "Incorrect syntax near CREATE TABLE");
            int close = Match(i);
            var items = new List<string>();
            foreach (var (s, e) in SplitArgs(i + 1, close))
            {
                string item = Item(s, e, raw, names, false);
                if (item != null) items.Add(item);
            }
            return "CREATE " + (temp ? "TEMP " : "") + "TABLE " + tbl + " (" + string.Join(", ", items) + ")";
        }

        static readonly string[] ConstraintStarts = { "CONSTRAINT", "PRIMARY", "UNIQUE", "FOREIGN", "CHECK", "INDEX" };

        /// <summary>One column definition or table constraint (tokens s..e).</summary>
        string Item(int s, int e, string table, List<(string, string)> names, bool forAdd)
        {
            if (t[s].K == TK.Word && ConstraintStarts.Contains(t[s].U)) return Constraint(s, e);
            // column: name type [(args)] options
            string col = Ident(t[s]);
            names.Add((table, t[s].T));
            int k = s + 1;
            if (k < e && t[k].Is("AS")) return null; // computed column: not supported, skipped
            int typeEnd = k + 1;
            if (typeEnd < e && t[typeEnd].K == TK.LParen) typeEnd = Match(typeEnd) + 1;
            string type = MapType(k, typeEnd, "ddl");
            var sb = new StringBuilder();
            string ident = null;
            for (int j = typeEnd; j < e; j++)
            {
                var x = t[j];
                if (x.Is("IDENTITY"))
                {
                    // GENERATED BY DEFAULT accepts explicit values in INSERT, whereas SQL Server
                    // rejects them for an identity column unless IDENTITY_INSERT is ON.
                    ident = "GENERATED BY DEFAULT AS IDENTITY";
                    if (j + 1 < e && t[j + 1].K == TK.LParen)
                    {
                        int c = Match(j + 1);
                        var a = SplitArgs(j + 2, c);
                        if (a.Count == 2) ident += " (START WITH " + Expr(a[0].s, a[0].e) + " INCREMENT BY " + Expr(a[1].s, a[1].e) + ")";
                        j = c;
                    }
                    if (type.StartsWith("numeric")) type = "bigint";
                    Add(sb, ident);
                }
                else if (x.Is("CONSTRAINT")) j++;
                else if (x.Is("CLUSTERED") || x.Is("NONCLUSTERED") || x.Is("ROWGUIDCOL") || x.Is("SPARSE")) { }
                else if (x.Is("COLLATE")) j++;
                else if (x.Is("DEFAULT"))
                {
                    int ds = j + 1, de;
                    if (t[ds].K == TK.LParen) de = Match(ds) + 1;
                    else if (ds + 1 < e && t[ds + 1].K == TK.LParen) de = Match(ds + 1) + 1;
                    else de = ds + 1;
                    Add(sb, "DEFAULT " + Expr(ds, de));
                    j = de - 1;
                }
                else if (x.Is("CHECK") && j + 1 < e && t[j + 1].K == TK.LParen)
                {
                    int c = Match(j + 1);
                    Add(sb, "CHECK (" + Expr(j + 2, c) + ")");
                    j = c;
                }
                else if (x.Is("NOT") && j + 2 < e && t[j + 1].Is("FOR") && t[j + 2].Is("REPLICATION")) j += 2;
                else if (IsDbo(j)) j++;
                else Add(sb, Expr(j, j + 1));
            }
            return (forAdd ? "ADD COLUMN " : "") + col + " " + type + (sb.Length > 0 ? " " + sb : "");
        }

        string Constraint(int s, int e)
        {
            int j = s;
            // The constraint's own name is discarded, so PostgreSQL picks a name rather than
            // keeping the one SQL Server would.
            if (t[j].Is("CONSTRAINT")) j += 2;
            // An inline INDEX in a table definition yields no index at all, while SQL Server
            // creates it.
            if (t[j].Is("INDEX")) return null;
            var sb = new StringBuilder();
            for (; j < e; j++)
            {
                var x = t[j];
                if (x.Is("CLUSTERED") || x.Is("NONCLUSTERED")) continue;
                if (IsDbo(j)) { j++; continue; }
                if (x.Is("WITH") && j + 1 < e && t[j + 1].K == TK.LParen) { j = Match(j + 1); continue; }
                if (x.Is("ON") && j + 1 < e && (t[j + 1].K == TK.QIdent || t[j + 1].Is("PRIMARY"))) { j++; continue; }
                if (x.Is("NOT") && j + 2 < e && t[j + 1].Is("FOR") && t[j + 2].Is("REPLICATION")) { j += 2; continue; }
                if (x.K == TK.LParen)
                {
                    int c = Match(j);
                    bool isCheck = j > s && t[j - 1].Is("CHECK");
                    if (isCheck) { Add(sb, "(" + Expr(j + 1, c) + ")"); }
                    else
                    {
                        var cols = new List<string>();
                        for (int k = j + 1; k < c; k++) if (t[k].IsIdent && !t[k].Is("ASC") && !t[k].Is("DESC")) cols.Add(Ident(t[k]));
                        Add(sb, "(" + string.Join(", ", cols) + ")");
                    }
                    j = c; continue;
                }
                Add(sb, Expr(j, j + 1));
            }
            return sb.ToString();
        }

        List<string> AlterTable(List<(string, string)> names)
        {
            var (tbl, i) = TableName(2);
            string raw = TableRaw(2);
            var r = new List<string>();
            // WITH NOCHECK is dropped as well, so an added constraint is still checked against
            // existing rows, which SQL Server skips under NOCHECK.
            if (t[i].Is("WITH") && (t[i + 1].Is("CHECK") || t[i + 1].Is("NOCHECK"))) i += 2;
            // A constraint that SQL Server would switch off this way stays enforced here.
            if ((t[i].Is("CHECK") || t[i].Is("NOCHECK")) && t[i + 1].Is("CONSTRAINT")) return r; // no-op
            if (t[i].Is("ADD"))
            {
                var parts = new List<string>();
                foreach (var (s, e) in SplitArgs(i + 1, t.Count))
                {
                    // CONSTRAINT DF_x DEFAULT (v) FOR col
                    int dpos = -1;
                    for (int k = s; k < e; k++) if (t[k].Is("DEFAULT")) { dpos = k; break; }
                    int forPos = -1;
                    for (int k = s; k < e; k++) if (t[k].Is("FOR")) forPos = k;
                    if (dpos >= 0 && forPos > dpos && (t[s].Is("CONSTRAINT") || t[s].Is("DEFAULT")))
                    {
                        parts.Add("ALTER COLUMN " + Ident(t[forPos + 1]) + " SET DEFAULT " + Expr(dpos + 1, forPos));
                        continue;
                    }
                    if (t[s].K == TK.Word && ConstraintStarts.Contains(t[s].U))
                    {
                        var c = Constraint(s, e);
                        if (c != null) parts.Add("ADD " + c);
                        continue;
                    }
                    var col = Item(s, e, raw, names, true);
                    // IF NOT EXISTS makes adding an existing column succeed silently, where SQL
                    // Server reports a duplicate column name.
                    if (col != null) parts.Add(col.Replace("ADD COLUMN ", "ADD COLUMN IF NOT EXISTS "));
                }
                if (parts.Count > 0) r.Add("ALTER TABLE " + tbl + " " + string.Join(", ", parts));
                return r;
            }
            if (t[i].Is("ALTER") && t[i + 1].Is("COLUMN"))
            {
                var colTok = t[i + 2];
                string col = Ident(colTok);
                int ts = i + 3, te = ts + 1;
                if (te < t.Count && t[te].K == TK.LParen) te = Match(te) + 1;
                string type = MapType(ts, te, "ddl");
                var parts = new List<string>();
                string cur = ColumnType?.Invoke(tbl.Trim('"'), col.Trim('"'));
                if (cur == null || !SameType(cur, type)) parts.Add("ALTER COLUMN " + col + " TYPE " + type + " USING " + col + "::" + type);
                for (int k = te; k < t.Count; k++)
                {
                    if (t[k].Is("NOT") && k + 1 < t.Count && t[k + 1].Is("NULL")) { parts.Add("ALTER COLUMN " + col + " SET NOT NULL"); k++; }
                    else if (t[k].Is("NULL")) parts.Add("ALTER COLUMN " + col + " DROP NOT NULL");
                }
                if (parts.Count > 0) r.Add("ALTER TABLE " + tbl + " " + string.Join(", ", parts));
                return r;
            }
            if (t[i].Is("DROP"))
            {
                var parts = new List<string>();
                string kind = "COLUMN";
                int j = i + 1;
                foreach (var (s, e) in SplitArgs(j, t.Count))
                {
                    int k = s;
                    if (t[k].Is("COLUMN") || t[k].Is("CONSTRAINT")) { kind = t[k].U; k++; }
                    if (t[k].Is("IF") && t[k + 1].Is("EXISTS")) k += 2;
                    // Every dropped column or constraint gets IF EXISTS, so a missing one is
                    // ignored instead of failing as it would in SQL Server without IF EXISTS.
                    parts.Add("DROP " + kind + " IF EXISTS " + Ident(t[k]));
                }
                r.Add("ALTER TABLE " + tbl + " " + string.Join(", ", parts));
                return r;
            }
            r.Add(All());
            return r;
        }

        static bool SameType(string current, string target)
        {
            string n(string x) => x.Replace(" without time zone", "").Replace("timestamp with time zone", "timestamptz").Replace(" ", "");
            return n(current) == n(target);
        }

        string CreateIndex()
        {
            bool unique = t.Take(4).Any(x => x.Is("UNIQUE"));
            int idxPos = t.FindIndex(x => x.Is("INDEX"));
            var name = t[idxPos + 1];
            int onPos = idxPos + 2;
            var (tbl, i) = TableName(onPos + 1);
            int close = Match(i);
            var cols = new List<string>();
            // ASC and DESC are dropped, so every index key is ascending even where SQL Server
            // would build a descending one.
            for (int k = i + 1; k < close; k++) if (t[k].IsIdent && !t[k].Is("ASC") && !t[k].Is("DESC")) cols.Add(Ident(t[k]));
            // IF NOT EXISTS turns a repeated CREATE INDEX with an existing name into nothing,
            // where SQL Server fails.
            string sql = "CREATE " + (unique ? "UNIQUE " : "") + "INDEX IF NOT EXISTS " + (tbl + "_" + Ident(name)).Replace("\"", "") + " ON " + tbl + " (" + string.Join(", ", cols) + ")";
            int k2 = close + 1;
            if (k2 < t.Count && t[k2].Is("INCLUDE")) { int c = Match(k2 + 1); sql += " INCLUDE " + Expr(k2 + 1, c + 1); k2 = c + 1; }
            if (k2 < t.Count && t[k2].Is("WHERE"))
            {
                int end = k2 + 1;
                while (end < t.Count && !t[end].Is("WITH") && !t[end].Is("ON")) end++;
                sql += " " + Expr(k2, end);
            }
            return sql;
        }
    }
}
