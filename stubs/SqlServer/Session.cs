// Stand-in for SQL Server: a TDS server that hands every statement to PostgreSQL (Npgsql).
// This file: one SQL Server session - login, SQL batches, RPC (sp_executesql, stored procedures
// by name), transaction manager requests, and the small procedural frame of T-SQL batches
// (variables, IF/WHILE, transactions). Each statement is translated and run by PostgreSQL; the
// results go back as typed TDS result sets and row counts.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    sealed class AbortBatch : Exception { }

    public sealed class Ctx
    {
        public TokenWriter W;
        public bool InProc;
        public Dictionary<string, SqlVal> Vars = new Dictionary<string, SqlVal>(StringComparer.OrdinalIgnoreCase);
        public long RowCount;
        public bool Returned, Break, Continue;
        public Func<bool> Attn = () => false;
    }

    public sealed class ResultData
    {
        public List<ColInfo> Cols;
        public List<object[]> Rows;
        public long Affected;
        public bool HasRows => Cols != null;
    }

    public sealed class Session : IDisposable
    {
        readonly Connection conn;
        public string Database = "master", User = "", LoginDatabase;
        NpgsqlConnection pg;
        NpgsqlTransaction tx;
        int tranCount;
        byte[] txDesc;
        static long nextDesc;
        IsolationLevel nextIso = IsolationLevel.ReadCommitted;
        NpgsqlCommand current;
        string lastSql;
        readonly object execLock = new object();
        bool noCount;
        Dictionary<string, string> caseMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, (string[] names, string[] types)> procCache = new Dictionary<string, (string[], string[])>(StringComparer.OrdinalIgnoreCase);
        // per-statement naming help: spelling of names in the statement text
        Dictionary<string, string> stmtNames;
        HashSet<string> stmtFuncs;

        public Session(Connection c) { conn = c; }

        // ============ login ============
        public bool Login(byte[] p, TokenWriter w)
        {
            var r = new TdsReader(p);
            int packetSize = BitConverter.ToInt32(p, 8);
            byte flags2 = p[25];
            string Field(int off) { int o = BitConverter.ToUInt16(p, off), n = BitConverter.ToUInt16(p, off + 2); return Encoding.Unicode.GetString(p, o, n * 2); }
            User = Field(40);
            int po = BitConverter.ToUInt16(p, 44), pn = BitConverter.ToUInt16(p, 46);
            var pw = new byte[pn * 2];
            for (int i = 0; i < pw.Length; i++) { byte x = (byte)(p[po + i] ^ 0xA5); pw[i] = (byte)((x << 4) | (x >> 4)); }
            string password = Encoding.Unicode.GetString(pw);
            string app = Field(48);
            string db = Field(68);
            if (string.IsNullOrEmpty(db)) db = "master";
            // Integrated (Windows) authentication is always refused here. SQL Server accepts it
            // when the server is configured to allow it.
            if ((flags2 & 0x80) != 0)
            {
                w.Message(true, 18456, 1, 14, "Login failed: integrated security is not supported by the SQL Server stand-in.");
                w.Done(0xFD, TdsConst.DoneError, 0, 0);
                return false;
            }
            if (!LoginAccepted(User, password))
            {
                Log.Info($"login of {User} refused");
                w.Message(true, 18456, 1, 14, $"Login failed for user '{User}'.");
                w.Done(0xFD, TdsConst.DoneError, 0, 0);
                return false;
            }
            try { Open(db); }
            catch (Exception e)
            {
                Log.Info($"login to {db} failed: {e.Message}");
                w.Message(true, 4060, 1, 11, $"Cannot open database \"{db}\" requested by the login. The login failed. ({e.Message})");
                w.Done(0xFD, TdsConst.DoneError, 0, 0);
                return false;
            }
            LoginDatabase = db;
            if (conn != null && packetSize >= 512 && packetSize <= 32767) conn.PacketSize = packetSize;
            w.EnvChange(1, db, "master");
            w.Message(false, 5701, 2, 0, $"Changed database context to '{db}'.");
            w.EnvChangeBytes(7, TdsConst.Collation, null);
            w.EnvChange(2, "us_english", "");
            w.Message(false, 5703, 1, 0, "Changed language setting to us_english.");
            w.LoginAck("Microsoft SQL Server");
            w.EnvChange(4, (conn?.PacketSize ?? 4096).ToString(), "4096");
            w.Done(0xFD, TdsConst.DoneFinal, 0, 0);
            Log.Debug($"login user={User} app={app} db={db}");
            return true;
        }

        /// <summary>sa's password is a setting (STANDIN_SA_PASSWORD); any other login is a PostgreSQL role (sp_addlogin) that must
        /// accept the password.</summary>
        static bool LoginAccepted(string user, string password)
        {
            if (user.Equals("sa", StringComparison.OrdinalIgnoreCase)) return password == Config.SaPassword;
            var cs = new NpgsqlConnectionStringBuilder(Config.PgConnString("postgres")) { Username = user.ToLowerInvariant(), Password = password, Pooling = false };
            try { using (var c = new NpgsqlConnection(cs.ConnectionString)) c.Open(); return true; }
            catch (Exception) { return false; }
        }

        public void Open(string db)
        {
            var c = new NpgsqlConnection(Config.PgConnString(Config.PgDbName(db)));
            c.Open();
            pg?.Dispose();
            pg = c;
            Database = db;
            LoadCaseMap();
        }

        void LoadCaseMap()
        {
            caseMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            try
            {
                using var cmd = new NpgsqlCommand("SELECT name::text, original FROM tsql_names", pg);
                using var rd = cmd.ExecuteReader();
                while (rd.Read()) caseMap[rd.GetString(0)] = rd.GetString(1);
            }
            catch (PostgresException) { }
        }

        public void Cancel()
        {
            try { current?.Cancel(); } catch { }
        }

        public void Dispose()
        {
            try { tx?.Rollback(); } catch { }
            try { pg?.Dispose(); } catch { }
        }

        // ============ requests ============
        public byte[] Handle(byte type, byte status, byte[] payload, Func<bool> attn)
        {
            lock (execLock)
            {
                var w = new TokenWriter();
                var ctx = new Ctx { W = w, Attn = attn };
                if ((status & 0x18) != 0) Reset((status & 0x10) != 0);
                try
                {
                    var r = new TdsReader(payload);
                    switch (type)
                    {
                        case TdsConst.PktSqlBatch:
                            {
                                r.AllHeaders();
                                string text = Encoding.Unicode.GetString(payload, r.Pos, payload.Length - r.Pos);
                                Log.Debug($"batch: {text}");
                                RunBatch(text, ctx);
                                break;
                            }
                        case TdsConst.PktRpc: Rpc(r, ctx); break;
                        case TdsConst.PktTransMgr: TransMgr(r, ctx); break;
                        default:
                            w.Message(true, 50000, 1, 16, $"TDS request type 0x{type:X2} is not supported by the SQL Server stand-in");
                            w.Done(0xFD, TdsConst.DoneError, 0, 0);
                            break;
                    }
                }
                catch (AbortBatch) { }
                if (!w.HasDone) w.Done(0xFD, TdsConst.DoneFinal, 0, 0);
                else w.MarkLastDone(false);
                return w.ToArray();
            }
        }

        void Reset(bool keepTran)
        {
            if (!keepTran && tx != null) { try { tx.Rollback(); } catch { } tx = null; tranCount = 0; }
            noCount = false;
            nextIso = IsolationLevel.ReadCommitted;
            if (!string.Equals(Database, LoginDatabase, StringComparison.OrdinalIgnoreCase) && tx == null) Open(LoginDatabase);
        }

        /// <summary>Runs a batch (SQL text) - used by SQL batch requests, sp_executesql and the script mode.</summary>
        public void RunBatch(string text, Ctx ctx)
        {
            List<Stmt> stmts;
            try { stmts = new Parser(Lexer.Lex(text)).ParseBatch(); }
            catch (TSqlException e) { Error(ctx, e.Number, e.Message); throw new AbortBatch(); }
            ExecList(stmts, ctx);
        }

        void Error(Ctx ctx, int number, string msg, byte cls = 16)
        {
            Log.Info($"error {number}: {msg}" + (lastSql != null ? "\n    pg: " + (lastSql.Length > 2000 ? lastSql.Substring(0, 2000) : lastSql) : ""));
            lastSql = null;
            ctx.W.Message(true, number, 1, cls, msg);
            ctx.W.Done(ctx.InProc ? (byte)0xFF : (byte)0xFD, TdsConst.DoneError | TdsConst.DoneMore, 0, 0);
        }

        void ExecList(List<Stmt> list, Ctx ctx)
        {
            foreach (var s in list)
            {
                if (ctx.Returned || ctx.Break || ctx.Continue) return;
                if (ctx.Attn()) throw new AbortBatch();
                Exec(s, ctx);
            }
        }

        void Exec(Stmt s, Ctx ctx)
        {
            try
            {
                switch (s)
                {
                    case SimpleStmt st: ExecSimple(st.Toks, ctx); break;
                    case BlockStmt b: ExecList(b.Body, ctx); break;
                    case IfStmt i:
                        if (EvalCond(i.Cond, ctx)) Exec(i.Then, ctx);
                        else if (i.Else != null) Exec(i.Else, ctx);
                        break;
                    case WhileStmt wh:
                        while (!ctx.Returned && EvalCond(wh.Cond, ctx))
                        {
                            if (ctx.Attn()) throw new AbortBatch();
                            Exec(wh.Body, ctx);
                            if (ctx.Break) { ctx.Break = false; break; }
                            ctx.Continue = false;
                        }
                        break;
                    case BreakStmt br: if (br.Continue) ctx.Continue = true; else ctx.Break = true; break;
                    case ReturnStmt: ctx.Returned = true; break;
                    case NoopStmt: break;
                    case DeclareStmt d:
                        foreach (var (name, type, init) in d.Vars)
                        {
                            var v = DeclType(type);
                            ctx.Vars[name] = v;
                            if (init != null) v.Value = Coerce(Eval(init, ctx), v);
                        }
                        break;
                    case SetVarStmt sv:
                        {
                            var v = Var(ctx, sv.Name);
                            var expr = sv.Expr;
                            if (sv.Op != "=")
                            {
                                expr = new List<Tok> { new Tok(TK.Var, sv.Name), new Tok(TK.Op, sv.Op.Substring(0, 1)), new Tok(TK.LParen, "(") };
                                expr.AddRange(sv.Expr); expr.Add(new Tok(TK.RParen, ")"));
                            }
                            v.Value = Coerce(Eval(expr, ctx), v);
                            ctx.RowCount = 1;
                            break;
                        }
                    case SelectAssignStmt sa:
                        {
                            var res = Query(sa.Toks, ctx);
                            if (res.Rows != null && res.Rows.Count > 0)
                            {
                                var last = res.Rows[^1];
                                for (int k = 0; k < sa.Targets.Count && k < last.Length; k++)
                                {
                                    var v = Var(ctx, sa.Targets[k]);
                                    v.Value = Coerce(last[k], v);
                                }
                            }
                            ctx.RowCount = res.Rows?.Count ?? 0;
                            break;
                        }
                    case SetOptionStmt so: SetOption(so.Toks, ctx); break;
                    case TranStmt ts: Tran(ts, ctx); break;
                    case ExecStmt ex: ExecProc(ex, ctx); break;
                    case RaiseStmt rs: Raise(rs, ctx); break;
                    case CursorStmt cs: Cursor(cs, ctx); break;
                    case UseStmt us:
                        if (tx != null) { Error(ctx, 3902, "USE is not allowed inside a transaction by the SQL Server stand-in"); throw new AbortBatch(); }
                        Open(us.Db);
                        ctx.W.EnvChange(1, us.Db, Database);
                        break;
                }
            }
            catch (TSqlException e) { Error(ctx, e.Number, e.Message); throw new AbortBatch(); }
            catch (PostgresException e)
            {
                if (e.SqlState == "57014") { Error(ctx, 3617, "Query was cancelled"); throw new AbortBatch(); }
                Error(ctx, MapError(e), e.MessageText + (e.Detail != null ? " (" + e.Detail + ")" : ""));
                throw new AbortBatch();
            }
            catch (OperationCanceledException) { Error(ctx, 3617, "Query was cancelled"); throw new AbortBatch(); }
            catch (NpgsqlException e) { Error(ctx, 50000, "PostgreSQL: " + e.Message); throw new AbortBatch(); }
            catch (FormatException e) { Error(ctx, 245, "Conversion failed: " + e.Message); throw new AbortBatch(); }
            catch (InvalidCastException e) { Error(ctx, 245, "Conversion failed: " + e.Message); throw new AbortBatch(); }
            catch (OverflowException e) { Error(ctx, 8115, "Arithmetic overflow: " + e.Message); throw new AbortBatch(); }
        }

        static int MapError(PostgresException e)
        {
            switch (e.SqlState)
            {
                case "23505": return 2627;   // unique
                case "23503": return 547;    // foreign key
                case "23502": return 515;    // not null
                case "42P01": return 208;    // invalid object name
                case "42703": return 207;    // invalid column name
                case "42P07": return 2714;   // already exists
                case "22012": return 8134;   // divide by zero
                case "40P01": case "40001": return 1205;
                case "22P02": return 245;    // conversion
                case "22003": return 8115;   // overflow
                case "42601": return 102;    // syntax
                default: return 50000;
            }
        }

        /// <summary>DECLARE c CURSOR FOR select / OPEN (runs the query) / FETCH NEXT FROM c INTO @v, ... / CLOSE / DEALLOCATE.</summary>
        void Cursor(CursorStmt cs, Ctx ctx)
        {
            switch (cs.Kind)
            {
                case "DECLARE": cursors[cs.Name] = new CursorState { Query = cs.Query }; break;
                case "OPEN": cursors[cs.Name].Rows = Query(cursors[cs.Name].Query, ctx).Rows; cursors[cs.Name].Pos = 0; break;
                case "FETCH":
                    var c = cursors[cs.Name];
                    fetchStatus = c.Pos < c.Rows.Count ? 0 : -1;
                    if (fetchStatus == 0)
                    {
                        var row = c.Rows[c.Pos++];
                        for (int k = 0; k < cs.Into.Count; k++) Var(ctx, cs.Into[k]).Value = Coerce(row[k], Var(ctx, cs.Into[k]));
                    }
                    break;
                case "DEALLOCATE": cursors.Remove(cs.Name); break;
            }
        }

        sealed class CursorState { public List<Tok> Query; public List<object[]> Rows; public int Pos; }
        readonly Dictionary<string, CursorState> cursors = new Dictionary<string, CursorState>(StringComparer.OrdinalIgnoreCase);
        int fetchStatus = -1;

        SqlVal Var(Ctx ctx, string name)
        {
            if (!ctx.Vars.TryGetValue(name, out var v)) throw new TSqlException(137, $"Must declare the scalar variable \"{name}\".");
            return v;
        }

        static SqlVal DeclType(List<Tok> type)
        {
            string n = type[0].T.ToLowerInvariant();
            var v = new SqlVal(n, null);
            var args = type.Skip(2).Where(x => x.K == TK.Num || x.Is("MAX")).Select(x => x.T).ToList();
            if (args.Count > 0 && int.TryParse(args[0], out int a0)) { v.Precision = a0; v.Length = a0; }
            if (args.Count > 1 && int.TryParse(args[1], out int a1)) v.Scale = a1;
            if (n == "decimal" || n == "numeric") { if (args.Count == 0) v.Precision = 18; }
            return v;
        }

        /// <summary>Converts a value to a variable's declared T-SQL type (implicit conversion on assignment).</summary>
        public static object Coerce(object x, SqlVal target)
        {
            if (x == null || x is DBNull) return null;
            var inv = CultureInfo.InvariantCulture;
            switch (target.Type)
            {
                case "int": return x is string s1 ? (int)decimal.Parse(s1.Trim(), inv) : Convert.ToInt32(x is bool b1 ? (b1 ? 1 : 0) : x, inv);
                case "bigint": return x is string s2 ? (long)decimal.Parse(s2.Trim(), inv) : Convert.ToInt64(x is bool b2 ? (b2 ? 1 : 0) : x, inv);
                // Values outside 0 to 255 are kept for a tinyint here, because it is converted
                // like a smallint. SQL Server raises an arithmetic overflow for them.
                case "smallint": case "tinyint": return x is string s3 ? (short)decimal.Parse(s3.Trim(), inv) : Convert.ToInt16(x is bool b3 ? (b3 ? 1 : 0) : x, inv);
                case "bit": return x is string s4 ? (s4.Trim() == "1" || s4.Trim().Equals("true", StringComparison.OrdinalIgnoreCase)) : x is bool b4 ? b4 : Convert.ToDecimal(x, inv) != 0;
                case "decimal": case "numeric": case "money": case "smallmoney":
                    {
                        var d = x is string s5 ? decimal.Parse(s5.Trim(), NumberStyles.Float, inv) : Convert.ToDecimal(x, inv);
                        if (target.Type == "decimal" || target.Type == "numeric") d = Math.Round(d, target.Scale, MidpointRounding.AwayFromZero);
                        return d;
                    }
                case "float": return Convert.ToDouble(x, inv);
                case "real": return Convert.ToSingle(x, inv);
                case "datetime": case "datetime2": case "smalldatetime": case "date":
                    if (x is string s6) return ParseDate(s6);
                    return TokenWriter.ToDateTime(x);
                case "time": return x is TimeSpan ? x : TokenWriter.ToDateTime(x).TimeOfDay;
                case "uniqueidentifier": return x is Guid ? x : Guid.Parse(x.ToString());
                case "varbinary": case "binary": case "image": return x is byte[] ? x : Encoding.UTF8.GetBytes(x.ToString());
                case "char": case "nchar": case "varchar": case "nvarchar": case "text": case "ntext": case "sysname": case "xml":
                    {
                        var s = TokenWriter.ToText(x);
                        if (target.Length > 0 && s.Length > target.Length) s = s.Substring(0, target.Length);
                        return s;
                    }
                default: return x;
            }
        }

        static DateTime ParseDate(string s)
        {
            s = s.Trim();
            string[] f = { "yyyyMMdd", "yyyyMMdd HH:mm:ss", "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-ddTHH:mm:ss.fff", "MM/dd/yyyy", "MM/dd/yyyy HH:mm:ss" };
            if (DateTime.TryParseExact(s, f, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d)) return d;
            return DateTime.Parse(s, CultureInfo.InvariantCulture);
        }

        // ============ statements ============

        object Eval(List<Tok> expr, Ctx ctx)
        {
            var b = new Binder();
            var tr = new Translator(expr, b);
            var res = Run("SELECT " + tr.All(), b, ctx);
            return res.Rows != null && res.Rows.Count > 0 ? res.Rows[0][0] : null;
        }

        bool EvalCond(List<Tok> cond, Ctx ctx)
        {
            var b = new Binder();
            var tr = new Translator(cond, b);
            var res = Run("SELECT CASE WHEN (" + tr.All() + ") THEN 1 ELSE 0 END", b, ctx);
            return res.Rows.Count > 0 && Convert.ToInt32(res.Rows[0][0]) == 1;
        }

        ResultData Query(List<Tok> toks, Ctx ctx)
        {
            var b = new Binder();
            var tr = new Translator(KeyOrder(toks), b);
            NoteNames(toks);
            return Run(tr.All(), b, ctx);
        }

        /// <summary>SQL Server reads a plain scan of a table (no join, grouping, aggregate, DISTINCT or ORDER BY) along its
        /// clustered primary key, so the rows come back in key order; PostgreSQL's come in storage order, which changes
        /// with updates. Such a SELECT gets ORDER BY the primary key.</summary>
        List<Tok> KeyOrder(List<Tok> toks)
        {
            var scan = Translator.PlainScan(toks);
            if (scan == null) return toks;
            using var cmd = new NpgsqlCommand("SELECT a.attname FROM pg_index i JOIN pg_attribute a ON a.attrelid = i.indrelid AND a.attnum = ANY(i.indkey) " +
                "WHERE i.indrelid = to_regclass($1) AND i.indisprimary ORDER BY array_position(i.indkey::int2[], a.attnum)", pg);
            cmd.Parameters.Add(new NpgsqlParameter { Value = Translator.Ident(scan.Value.table) });
            var keys = new List<Tok>();
            using (var rd = cmd.ExecuteReader())
                while (rd.Read())
                {
                    keys.Add(new Tok(keys.Count == 0 ? TK.Word : TK.Comma, keys.Count == 0 ? "BY" : ","));
                    keys.AddRange(new[] { scan.Value.name, new Tok(TK.Dot, "."), new Tok(TK.QIdent, rd.GetString(0)) });
                }
            if (keys.Count == 0) return toks;
            var r = toks.TakeWhile(x => x.K != TK.Semi).ToList();
            r.Add(new Tok(TK.Word, "ORDER"));
            r.AddRange(keys);
            return r;
        }

        void NoteNames(List<Tok> toks)
        {
            stmtNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            stmtFuncs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < toks.Count; i++)
            {
                var x = toks[i];
                if (!x.IsIdent) continue;
                if (x.K == TK.Word && i + 1 < toks.Count && toks[i + 1].K == TK.LParen) { stmtFuncs.Add(x.T); continue; }
                bool alias = i > 0 && toks[i - 1].Is("AS");
                if (alias || !stmtNames.ContainsKey(x.T)) stmtNames[x.T] = x.T;
            }
        }

        /// <summary>
        /// DENY, REVOKE, DBCC and CHECKPOINT only get a DONE token here and have no effect, while
        /// SQL Server carries them out.
        /// </summary>
        static readonly HashSet<string> NoopFirst = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "DENY", "REVOKE", "DBCC", "CHECKPOINT" };

        void ExecSimple(List<Tok> toks, Ctx ctx)
        {
            string first = toks[0].U;
            string second = toks.Count > 1 ? toks[1].U : "";
            if (NoopFirst.Contains(first)) { Done(ctx, 0, -1); return; }
            if (first == "ALTER" && second == "LOGIN" && toks.Count == 4 && toks[3].Is("ENABLE"))
            {
                RoleDdl("ALTER ROLE %I LOGIN", toks[2].T.ToLowerInvariant());
                Done(ctx, 0, -1);
                return;
            }
            if (first == "GRANT")
            {
                // GRANT privileges ON [dbo.]object TO login: on the table, or on the function for EXECUTE
                int on = toks.FindIndex(x => x.Is("ON")), to = toks.FindIndex(x => x.Is("TO"));
                bool exec = toks[1].Is("EXECUTE") || toks[1].Is("EXEC");
                string privs = exec ? "EXECUTE" : string.Join(" ", toks.Skip(1).Take(on - 1).Select(x => x.K == TK.Comma ? "," : x.U));
                string obj = toks[to - 1].T.ToLowerInvariant(), role = toks[to + 1].T.ToLowerInvariant();
                if (!exec) RoleDdl("GRANT " + privs + " ON TABLE %I TO %I", obj, role);
                else
                {
                    var functions = new List<string>();
                    using (var q = new NpgsqlCommand("SELECT CAST(CAST(p.oid AS regprocedure) AS text) FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace WHERE n.nspname = 'public' AND p.proname = $1", pg, tx))
                    {
                        q.Parameters.Add(new NpgsqlParameter { Value = obj });
                        using var rd = q.ExecuteReader();
                        while (rd.Read()) functions.Add(rd.GetString(0));
                    }
                    foreach (var f in functions) RoleDdl("GRANT EXECUTE ON FUNCTION public." + f + " TO %I", role);
                }
                Done(ctx, 0, -1);
                return;
            }
            if ((first == "CREATE" || first == "DROP") && second == "DATABASE")
            {
                if (tx != null) throw new TSqlException(226, $"{first} DATABASE statement not allowed within multi-statement transaction.");
                string name = toks[2].T;
                if (first == "CREATE") Admin.EnsureDatabase(name);
                else Admin.DropDatabase(name);
                Done(ctx, 0, -1);
                return;
            }
            // CREATE PROCEDURE, FUNCTION and TRIGGER are refused here, whereas SQL Server compiles
            // and stores them. Procedures reached by EXEC or RPC must already exist as PostgreSQL
            // functions in the public schema.
            if (first == "CREATE" && (second == "PROCEDURE" || second == "PROC" || second == "FUNCTION" || second == "TRIGGER"))
                throw new TSqlException(50000, "CREATE " + second + " is not supported by the SQL Server stand-in (write it as a PostgreSQL function)");
            if ((first == "CREATE" && (second == "TABLE" || toks.Take(4).Any(x => x.Is("INDEX")))) || (first == "ALTER" && second == "TABLE") || (first == "DROP" && second == "INDEX"))
            {
                var names = new List<(string table, string column)>();
                var tr = new Translator(toks, new Binder()) { ColumnType = ColumnType };
                foreach (var sql in tr.Ddl(names)) Run(sql, new Binder(), ctx);
                if (names.Count > 0) SaveNames(names, ctx);
                Done(ctx, 0, -1);
                return;
            }
            var res = Query(toks, ctx);
            if (res.HasRows)
            {
                SendResult(res, ctx);
                ctx.RowCount = res.Rows.Count;
            }
            else
            {
                ushort cmd = first == "INSERT" ? TdsConst.CmdInsert : first == "UPDATE" ? TdsConst.CmdUpdate : first == "DELETE" ? TdsConst.CmdDelete : (ushort)0;
                ctx.RowCount = res.Affected < 0 ? 0 : res.Affected;
                Done(ctx, cmd, cmd != 0 || first == "WITH" || first == "MERGE" ? res.Affected : -1);
            }
        }

        void Done(Ctx ctx, ushort cmd, long count)
        {
            ushort st = TdsConst.DoneMore;
            if (count >= 0 && !noCount) st |= TdsConst.DoneCount;
            ctx.W.Done(ctx.InProc ? (byte)0xFF : (byte)0xFD, st, cmd, Math.Max(0, count));
        }

        void SendResult(ResultData res, Ctx ctx)
        {
            ctx.W.ColMetadata(res.Cols);
            foreach (var row in res.Rows) ctx.W.Row(res.Cols, row);
            Done(ctx, TdsConst.CmdSelect, res.Rows.Count);
        }

        string ColumnType(string table, string column)
        {
            using var cmd = new NpgsqlCommand("SELECT format_type(a.atttypid, a.atttypmod) FROM pg_attribute a WHERE a.attrelid = to_regclass($1) AND a.attname = $2 AND NOT a.attisdropped", pg);
            cmd.Parameters.Add(new NpgsqlParameter { Value = table });
            cmd.Parameters.Add(new NpgsqlParameter { Value = column });
            return cmd.ExecuteScalar() as string;
        }

        void SaveNames(List<(string table, string column)> names, Ctx ctx)
        {
            foreach (var (table, column) in names)
            {
                string orig = column ?? table;
                if (orig == null || orig.StartsWith("#")) continue;
                caseMap[orig] = orig;
                var b = new Binder();
                using var cmd = new NpgsqlCommand("INSERT INTO tsql_names (name, original) VALUES ($1, $2) ON CONFLICT (name) DO UPDATE SET original = EXCLUDED.original", pg);
                cmd.Parameters.Add(new NpgsqlParameter { Value = orig, NpgsqlDbType = NpgsqlDbType.Citext });
                cmd.Parameters.Add(new NpgsqlParameter { Value = orig, NpgsqlDbType = NpgsqlDbType.Text });
                try { cmd.ExecuteNonQuery(); } catch (PostgresException) { }
            }
        }

        void SetOption(List<Tok> toks, Ctx ctx)
        {
            if (toks.Count < 2) return;
            string opt = toks[1].U;
            bool on = toks[^1].Is("ON");
            switch (opt)
            {
                case "NOCOUNT": noCount = on; break;
                case "IDENTITY_INSERT":
                    if (!on)
                    {
                        // continue the identity after the explicit values inserted meanwhile
                        string table = toks.Take(toks.Count - 1).Skip(2).Where(x => x.IsIdent).Last().T.ToLowerInvariant();
                        SyncIdentity(table, ctx);
                    }
                    break;
                case "TRANSACTION":
                    {
                        string lvl = string.Join(" ", toks.Skip(4).Select(x => x.U));
                        // READ UNCOMMITTED runs as read committed and SNAPSHOT as repeatable read
                        // on PostgreSQL. SQL Server gives READ UNCOMMITTED dirty reads and treats
                        // SNAPSHOT as a separate row-versioning level.
                        nextIso = lvl.StartsWith("READ UNCOMMITTED") || lvl.StartsWith("READ COMMITTED") ? IsolationLevel.ReadCommitted
                            : lvl.StartsWith("REPEATABLE") || lvl.StartsWith("SNAPSHOT") ? IsolationLevel.RepeatableRead : IsolationLevel.Serializable;
                        break;
                    }
                default: break; // ANSI_*, ARITHABORT, QUOTED_IDENTIFIER, DATEFORMAT, XACT_ABORT, ... have no effect here
            }
        }

        void SyncIdentity(string table, Ctx ctx)
        {
            using var cmd = new NpgsqlCommand("SELECT a.attname FROM pg_attribute a WHERE a.attrelid = to_regclass($1) AND a.attidentity <> ''", pg);
            cmd.Parameters.Add(new NpgsqlParameter { Value = table });
            var col = cmd.ExecuteScalar() as string;
            if (col == null) return;
            string q = Translator.IdentName(col), tq = Translator.IdentName(table);
            using var c2 = new NpgsqlCommand($"SELECT setval(pg_get_serial_sequence($1, $2), COALESCE((SELECT max({q}) FROM {tq}), 0) + 1, false)", pg);
            c2.Parameters.Add(new NpgsqlParameter { Value = table });
            c2.Parameters.Add(new NpgsqlParameter { Value = col });
            c2.ExecuteScalar();
        }

        void Raise(RaiseStmt rs, Ctx ctx)
        {
            // RAISERROR ('msg', severity, state) / THROW number, 'msg', state
            var toks = rs.Args;
            string msg = toks.FirstOrDefault(x => x.K == TK.Str)?.T ?? "error";
            var nums = toks.Where(x => x.K == TK.Num).Select(x => int.Parse(x.T)).ToList();
            if (toks[0].Is("THROW")) { Error(ctx, nums.Count > 0 ? nums[0] : 50000, msg); throw new AbortBatch(); }
            int sev = nums.Count > 0 ? nums[0] : 16;
            // Severities above 16 are sent as 16 here. SQL Server reports the given severity up to
            // 25 and ends the connection from severity 20 upward.
            if (sev >= 11) { Error(ctx, 50000, msg, (byte)Math.Min(sev, 16)); throw new AbortBatch(); }
            ctx.W.Message(false, 50000, 1, (byte)sev, msg);
        }

        // ============ transactions ============
        void Tran(TranStmt ts, Ctx ctx)
        {
            switch (ts.Kind)
            {
                case "BEGIN": Begin(nextIso, ctx.W); break;
                case "COMMIT":
                    if (tx == null) throw new TSqlException(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                    Commit(ctx.W); break;
                case "ROLLBACK":
                    if (tx == null) throw new TSqlException(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                    if (ts.Name != null && savepoints.Contains(ts.Name)) tx.Rollback(SpName(ts.Name));
                    else Rollback(ctx.W);
                    break;
                case "SAVE":
                    if (tx == null) throw new TSqlException(628, "Cannot issue SAVE TRANSACTION when there is no active transaction.");
                    tx.Save(SpName(ts.Name)); savepoints.Add(ts.Name); break;
            }
        }

        readonly HashSet<string> savepoints = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        static string SpName(string n) => "u_" + new string(n.Where(char.IsLetterOrDigit).ToArray()).ToLowerInvariant();

        void Begin(IsolationLevel iso, TokenWriter w)
        {
            if (tx != null) { tranCount++; return; }
            tx = pg.BeginTransaction(iso);
            tranCount = 1;
            txDesc = BitConverter.GetBytes(System.Threading.Interlocked.Increment(ref nextDesc));
            savepoints.Clear();
            w.EnvChangeBytes(8, txDesc, null);
        }
        void Commit(TokenWriter w)
        {
            if (tranCount > 1) { tranCount--; return; }
            var d = txDesc;
            try { tx.Commit(); } finally { tx = null; tranCount = 0; }
            w.EnvChangeBytes(9, null, d);
        }
        void Rollback(TokenWriter w)
        {
            var d = txDesc;
            try { tx.Rollback(); } finally { tx = null; tranCount = 0; }
            w.EnvChangeBytes(10, null, d);
        }

        void TransMgr(TdsReader r, Ctx ctx)
        {
            r.AllHeaders();
            int req = r.U16();
            var w = ctx.W;
            IsolationLevel Iso(byte b) => b == 3 || b == 5 ? IsolationLevel.RepeatableRead : b == 4 ? IsolationLevel.Serializable : IsolationLevel.ReadCommitted;
            switch (req)
            {
                case 5: { byte iso = r.U8(); r.BVarChar(); Begin(Iso(iso), w); break; }
                case 7:
                case 8:
                    {
                        string name = r.BVarChar();
                        bool beginNew = !r.Eof && r.U8() != 0;
                        if (tx != null)
                        {
                            if (req == 8 && !string.IsNullOrEmpty(name) && savepoints.Contains(name)) tx.Rollback(SpName(name));
                            else if (req == 7) { tranCount = 1; Commit(w); }
                            else Rollback(w);
                        }
                        if (beginNew) { byte iso = r.U8(); r.BVarChar(); Begin(Iso(iso), w); }
                        break;
                    }
                case 9: { string name = r.BVarChar(); if (tx != null) { tx.Save(SpName(name)); savepoints.Add(name); } break; }
                default:
                    w.Message(true, 50000, 1, 16, "distributed transactions are not supported by the SQL Server stand-in");
                    w.Done(0xFD, TdsConst.DoneError, 0, 0);
                    return;
            }
            w.Done(0xFD, TdsConst.DoneFinal, 0, 0);
        }

        // ============ RPC ============
        void Rpc(TdsReader r, Ctx ctx)
        {
            r.AllHeaders();
            while (!r.Eof)
            {
                string name;
                int nlen = r.U16();
                if (nlen == 0xFFFF)
                {
                    int id = r.U16();
                    name = id switch { 10 => "sp_executesql", 11 => "sp_prepare", 12 => "sp_execute", 13 => "sp_prepexec", 15 => "sp_unprepare", _ => "sp_procid" + id };
                }
                else name = r.UcsChars(nlen);
                r.U16(); // option flags
                var ps = new List<(string name, SqlVal val, bool output)>();
                while (!r.Eof && r.B[r.Pos] != 0x80 && r.B[r.Pos] != 0xFF && r.B[r.Pos] != 0xFE)
                {
                    string pname = r.BVarChar();
                    byte st = r.U8();
                    var v = r.TypedValue();
                    ps.Add((pname, v, (st & 1) != 0));
                }
                Log.Debug($"rpc {name}({string.Join(", ", ps.Select(p => p.name + "=" + p.val))})");
                var pctx = new Ctx { W = ctx.W, InProc = true, Attn = ctx.Attn };
                bool failed = false;
                try { CallProc(name, ps, pctx, true); }
                catch (AbortBatch) { failed = true; }
                ctx.W.Done(0xFE, (ushort)(TdsConst.DoneMore | (failed ? TdsConst.DoneError : 0)), TdsConst.CmdProc, 0);
                if (!r.Eof) r.U8(); // batch separator
            }
        }

        /// <summary>
        /// sp_addrolemember only returns status 0 here and changes no role membership, unlike SQL
        /// Server, which adds the member to the role.
        /// </summary>
        static readonly HashSet<string> NoopProcs = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "sp_reset_connection", "sp_addrolemember", "sp_unprepare" };

        /// <summary>Logins and database users are PostgreSQL roles: a login is a role that can log in, a database user a role
        /// with CONNECT granted on that database (the sysusers view).</summary>
        bool LoginProc(string name, List<(string name, SqlVal val, bool output)> ps, Ctx ctx)
        {
            string Arg(int k) => k < ps.Count ? ps[k].val.Value as string : null;
            string role = Arg(0)?.ToLowerInvariant(), db = Config.PgDbName(Database);
            switch (name.ToLowerInvariant())
            {
                case "sp_addlogin": RoleDdl("CREATE ROLE %I LOGIN PASSWORD %L", role, Arg(1)); break;
                case "sp_droplogin": RoleDdl("DROP ROLE %I", role); break;
                case "sp_grantdbaccess": RoleDdl("GRANT CONNECT ON DATABASE %I TO %I", db, role); break;
                case "sp_dropuser":
                    RoleDdl("REVOKE ALL ON ALL TABLES IN SCHEMA public FROM %1$I; REVOKE ALL ON ALL FUNCTIONS IN SCHEMA public FROM %1$I; REVOKE CONNECT ON DATABASE %2$I FROM %1$I", role, db);
                    break;
                case "sp_msforeachtable":
                    var tables = new List<string>();
                    using (var q = new NpgsqlCommand("SELECT CAST(table_name AS text) FROM tsql_information_schema.tables WHERE table_type = 'BASE TABLE' ORDER BY 1", pg, tx))
                    using (var rd = q.ExecuteReader())
                        while (rd.Read()) tables.Add(rd.GetString(0));
                    foreach (var table in tables) RunBatch(Arg(0).Replace("?", "[dbo].[" + table + "]"), ctx);
                    break;
                default: return false;
            }
            ctx.W.ReturnStatus(0);
            return true;
        }

        /// <summary>Runs a PostgreSQL statement that takes no parameters (role DDL), built by format() from its values.</summary>
        void RoleDdl(string format, params string[] values)
        {
            string sql;
            using (var f = new NpgsqlCommand("SELECT format('" + format + "'" + string.Concat(values.Select((v, i) => ", CAST($" + (i + 1) + " AS text)")) + ")", pg, tx))
            {
                foreach (var v in values) f.Parameters.Add(new NpgsqlParameter { Value = (object)v ?? DBNull.Value });
                sql = (string)f.ExecuteScalar();
            }
            lastSql = sql;
            using var c = new NpgsqlCommand(sql, pg, tx);
            c.ExecuteNonQuery();
        }

        /// <summary>Calls a procedure by name: sp_executesql, or a PostgreSQL function of that name (ERP procedures).</summary>
        void CallProc(string rawName, List<(string name, SqlVal val, bool output)> ps, Ctx ctx, bool rpc)
        {
            string name = rawName.Split('.').Last().Trim('[', ']', '"');
            if (NoopProcs.Contains(name)) { ctx.W.ReturnStatus(0); return; }
            if (LoginProc(name, ps, ctx)) return;
            if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                string stmt = ps.Count > 0 ? ps[0].val.Value as string : null;
                string decl = ps.Count > 1 ? ps[1].val.Value as string : null;
                var outs = new List<(int ord, string name, SqlVal v)>();
                if (!string.IsNullOrWhiteSpace(decl))
                {
                    var d = Declarations(decl);
                    int positional = 2;
                    for (int k = 0; k < d.Count; k++)
                    {
                        var (pn, type, isOut) = d[k];
                        var v = DeclType(type);
                        int idx = ps.FindIndex(2, p => string.Equals(p.name, pn, StringComparison.OrdinalIgnoreCase));
                        if (idx < 0 && positional < ps.Count && string.IsNullOrEmpty(ps[positional].name)) idx = positional;
                        positional++;
                        if (idx >= 0) v.Value = Coerce(ps[idx].val.Value, v);
                        ctx.Vars[pn] = v;
                        if (idx >= 0 && ps[idx].output) outs.Add((idx, pn, v));
                    }
                }
                if (stmt != null) RunBatch(stmt, ctx);
                ctx.W.ReturnStatus(0);
                foreach (var (ord, pn, v) in outs) ctx.W.ReturnValue(ord, pn, ColFor(v), v.Value);
                return;
            }
            // Prepared-statement and API-cursor procedures sent by RPC are refused here. SQL
            // Server supports them, so a client library that prepares statements gets an error
            // instead.
            if (name.StartsWith("sp_prep") || name == "sp_execute" || name.StartsWith("sp_procid") || name.StartsWith("sp_cursor"))
                throw new TSqlException(50000, name + " is not supported by the SQL Server stand-in");

            var (argNames, argTypes) = ProcSignature(name);
            if (argNames == null) { Error(ctx, 2812, $"Could not find stored procedure '{rawName}'."); throw new AbortBatch(); }
            var b = new Binder();
            var args = new List<string>();
            var vars = new Dictionary<string, SqlVal>(StringComparer.OrdinalIgnoreCase);
            int pos = 0;
            foreach (var (pn, v, _) in ps)
            {
                int idx;
                string argExpr;
                string key = "@__arg" + args.Count;
                vars[key] = v;
                if (!string.IsNullOrEmpty(pn))
                {
                    string an = pn.TrimStart('@').ToLowerInvariant();
                    idx = Array.IndexOf(argNames, an);
                    if (idx < 0) { Error(ctx, 8145, $"{pn} is not a parameter for procedure {name}."); throw new AbortBatch(); }
                    argExpr = Translator.IdentName(an) + " => CAST(" + b.Param(key) + " AS " + argTypes[idx] + ")";
                }
                else
                {
                    idx = pos;
                    argExpr = "CAST(" + b.Param(key) + " AS " + (idx < argTypes.Length ? argTypes[idx] : "text") + ")";
                }
                pos++;
                args.Add(argExpr);
            }
            var saved = ctx.Vars;
            ctx.Vars = vars;
            ResultData res;
            try { res = Run("SELECT * FROM " + Translator.IdentName(name) + "(" + string.Join(", ", args) + ")", b, ctx); }
            finally { ctx.Vars = saved; }
            stmtNames = null;
            if (res.HasRows && !(res.Cols.Count == 1 && res.Cols[0].Name == name && res.Rows.All(x => x[0] == null || x[0] is DBNull)))
            {
                SendResult(res, ctx);
                ctx.RowCount = res.Rows.Count;
            }
            // The return status is always 0 here. SQL Server returns the value of the procedure's
            // RETURN statement.
            ctx.W.ReturnStatus(0);
        }

        (string[] names, string[] types) ProcSignature(string name)
        {
            if (procCache.TryGetValue(name, out var sig)) return sig;
            using var cmd = new NpgsqlCommand(
                "SELECT COALESCE(p.proargnames, ARRAY[]::text[]), ARRAY(SELECT format_type(t, NULL) FROM unnest(p.proargtypes) t) " +
                "FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace WHERE n.nspname = 'public' AND p.proname = lower($1) LIMIT 1", pg);
            cmd.Parameters.Add(new NpgsqlParameter { Value = name });
            using var rd = cmd.ExecuteReader();
            if (!rd.Read()) return (null, null);
            var names = rd.GetFieldValue<string[]>(0).Select(x => x.ToLowerInvariant()).ToArray();
            var types = rd.GetFieldValue<string[]>(1);
            sig = (names, types);
            procCache[name] = sig;
            return sig;
        }

        static List<(string name, List<Tok> type, bool output)> Declarations(string decl)
        {
            var toks = Lexer.Lex(decl);
            var r = new List<(string, List<Tok>, bool)>();
            int i = 0;
            while (i < toks.Count)
            {
                if (toks[i].K != TK.Var) { i++; continue; }
                string n = toks[i].T; i++;
                if (i < toks.Count && toks[i].Is("AS")) i++;
                var type = new List<Tok>();
                int depth = 0; bool output = false;
                while (i < toks.Count && !(depth == 0 && toks[i].K == TK.Comma))
                {
                    if (toks[i].K == TK.LParen) depth++; else if (toks[i].K == TK.RParen) depth--;
                    if (toks[i].Is("OUTPUT") || toks[i].Is("OUT")) output = true;
                    else if (toks[i].IsOp("=")) { while (i + 1 < toks.Count && toks[i + 1].K != TK.Comma) i++; }
                    else type.Add(toks[i]);
                    i++;
                }
                r.Add((n, type, output));
            }
            return r;
        }

        void ExecProc(ExecStmt ex, Ctx ctx)
        {
            if (ex.Dynamic != null)
            {
                var sql = Eval(ex.Dynamic, ctx) as string;
                if (sql != null) RunBatch(sql, ctx);
                return;
            }
            string name = string.Join("", ex.Proc.Select(x => x.K == TK.Dot ? "." : x.T));
            var ps = new List<(string, SqlVal, bool)>();
            foreach (var (an, expr, output) in ex.Args)
            {
                SqlVal v;
                if (expr.Count == 1 && expr[0].K == TK.Var) v = Var(ctx, expr[0].T);
                else if (expr.Count == 1 && expr[0].K == TK.Str) v = new SqlVal("nvarchar", expr[0].T);
                else { var val = Eval(expr, ctx); v = new SqlVal(TypeOfValue(val), val); }
                ps.Add((an, v, output));
            }
            var pctx = ctx;
            bool wasInProc = ctx.InProc;
            ctx.InProc = true;
            try { CallProc(name, ps, ctx, false); }
            finally { ctx.InProc = wasInProc; }
            // The EXEC @var = proc form always stores 0 here, where SQL Server stores the
            // procedure's return code.
            if (ex.ResultVar != null) Var(ctx, ex.ResultVar).Value = 0;
        }

        static string TypeOfValue(object v) => v switch
        {
            null => "nvarchar",
            int => "int", long => "bigint", short => "smallint", byte => "tinyint", bool => "bit", decimal => "decimal",
            double => "float", float => "real", DateTime => "datetime", TimeSpan => "time", Guid => "uniqueidentifier", byte[] => "varbinary",
            _ => "nvarchar"
        };

        // ============ running SQL on PostgreSQL ============

        NpgsqlParameter ToParam(SqlVal v)
        {
            object x = v?.Value;
            var p = new NpgsqlParameter();
            string type = v?.Type ?? "nvarchar";
            switch (type)
            {
                case "int": p.NpgsqlDbType = NpgsqlDbType.Integer; break;
                case "bigint": p.NpgsqlDbType = NpgsqlDbType.Bigint; break;
                case "smallint": case "tinyint": p.NpgsqlDbType = NpgsqlDbType.Smallint; if (x != null) x = Convert.ToInt16(x); break;
                case "bit": p.NpgsqlDbType = NpgsqlDbType.Boolean; break;
                case "decimal": case "numeric": case "money": case "smallmoney": p.NpgsqlDbType = NpgsqlDbType.Numeric; if (x != null) x = Convert.ToDecimal(x); break;
                case "float": p.NpgsqlDbType = NpgsqlDbType.Double; if (x != null) x = Convert.ToDouble(x); break;
                case "real": p.NpgsqlDbType = NpgsqlDbType.Real; if (x != null) x = Convert.ToSingle(x); break;
                case "datetime": case "datetime2": case "smalldatetime":
                    p.NpgsqlDbType = NpgsqlDbType.Timestamp; if (x != null) x = DateTime.SpecifyKind(TokenWriter.ToDateTime(x), DateTimeKind.Unspecified); break;
                case "date": p.NpgsqlDbType = NpgsqlDbType.Date; if (x != null) x = DateTime.SpecifyKind(TokenWriter.ToDateTime(x).Date, DateTimeKind.Unspecified); break;
                case "time": p.NpgsqlDbType = NpgsqlDbType.Time; break;
                case "datetimeoffset": p.NpgsqlDbType = NpgsqlDbType.TimestampTz; if (x is DateTimeOffset dto) x = dto.UtcDateTime; break;
                case "uniqueidentifier": p.NpgsqlDbType = NpgsqlDbType.Uuid; break;
                case "varbinary": case "binary": case "image": p.NpgsqlDbType = NpgsqlDbType.Bytea; break;
                default: p.NpgsqlDbType = NpgsqlDbType.Citext; if (x != null && !(x is string)) x = TokenWriter.ToText(x); break;
            }
            p.Value = x ?? DBNull.Value;
            return p;
        }

        ResultData Run(string sql, Binder b, Ctx ctx)
        {
            var ps = new List<NpgsqlParameter>();
            foreach (var n in b.Names)
            {
                SqlVal v;
                switch (n)
                {
                    case "@@rowcount": v = new SqlVal("int", (int)ctx.RowCount); break;
                    case "@@trancount": v = new SqlVal("int", tranCount); break;
                    case "@@fetch_status": v = new SqlVal("int", fetchStatus); break;
                    // @@VERSION is a fixed string here, not the version of the running server as
                    // in SQL Server.
                    case "@@version": v = new SqlVal("nvarchar", "Microsoft SQL Server 2012 - 11.0.2100.60 (stand-in on PostgreSQL)"); break;
                    default:
                        // Only @@ROWCOUNT, @@TRANCOUNT, @@FETCH_STATUS and @@VERSION are answered.
                        // Others that SQL Server supplies, such as @@IDENTITY, @@ERROR or @@SPID,
                        // raise error 137 here.
                        if (n.StartsWith("@@")) throw new TSqlException(137, $"{n} is not supported by the SQL Server stand-in");
                        v = Var(ctx, n); break;
                }
                ps.Add(ToParam(v));
            }
            lastSql = sql;
            Log.Debug($"pg: {sql}" + (ps.Count > 0 ? "  [" + string.Join(", ", ps.Select(p => p.Value is DBNull ? "NULL" : p.Value)) + "]" : ""));
            bool sp = tx != null;
            if (sp) tx.Save("tds_stmt");
            try
            {
                using var cmd = new NpgsqlCommand(sql, pg);
                foreach (var p in ps) cmd.Parameters.Add(p);
                current = cmd;
                var res = new ResultData();
                using (var rd = cmd.ExecuteReader())
                {
                    if (rd.FieldCount > 0)
                    {
                        res.Rows = new List<object[]>();
                        while (rd.Read())
                        {
                            var row = new object[rd.FieldCount];
                            for (int i = 0; i < row.Length; i++)
                            {
                                if (rd.IsDBNull(i)) { row[i] = null; continue; }
                                try { row[i] = rd.GetValue(i); }
                                catch (InvalidCastException) { row[i] = rd.GetFieldValue<double>(i); }
                                catch (OverflowException) { row[i] = rd.GetFieldValue<double>(i); }
                            }
                            res.Rows.Add(row);
                        }
                        res.Cols = Columns(rd, res.Rows);
                    }
                    else res.Affected = rd.RecordsAffected;
                }
                if (sp) tx.Release("tds_stmt");
                lastSql = null;
                return res;
            }
            catch (Exception e) when (e is PostgresException || e is OperationCanceledException)
            {
                if (sp) { try { tx.Rollback("tds_stmt"); } catch { } }
                throw;
            }
            finally { current = null; }
        }

        List<ColInfo> Columns(NpgsqlDataReader rd, List<object[]> rows)
        {
            var schema = rd.GetColumnSchema();
            var cols = new List<ColInfo>();
            for (int i = 0; i < rd.FieldCount; i++)
            {
                var pt = rd.GetPostgresType(i);
                while (pt is Npgsql.PostgresTypes.PostgresDomainType dom) pt = dom.BaseType;
                string tn = pt.InternalName;
                var c = new ColInfo { Name = ColumnName(rd.GetName(i)) };
                switch (tn)
                {
                    case "int2": c.Type = 0x26; c.Size = 2; break;
                    case "int4": c.Type = 0x26; c.Size = 4; break;
                    case "int8": case "oid": c.Type = 0x26; c.Size = 8; break;
                    case "float4": c.Type = 0x6D; c.Size = 4; break;
                    case "float8": c.Type = 0x6D; c.Size = 8; break;
                    case "bool": c.Type = 0x68; c.Size = 1; break;
                    case "numeric":
                        {
                            c.Type = 0x6A;
                            int? prec = schema[i].NumericPrecision, scale = schema[i].NumericScale;
                            if (prec.HasValue && prec.Value > 0 && prec.Value <= 38 && scale.HasValue)
                            { c.Precision = (byte)prec.Value; c.Scale = (byte)scale.Value; }
                            else
                            {
                                int maxScale = 0, maxInt = 1;
                                foreach (var r in rows)
                                {
                                    if (r[i] is decimal d)
                                    {
                                        int sc = (decimal.GetBits(d)[3] >> 16) & 0xFF;
                                        maxScale = Math.Max(maxScale, sc);
                                        var ip = Math.Truncate(Math.Abs(d)).ToString(CultureInfo.InvariantCulture).Length;
                                        maxInt = Math.Max(maxInt, ip);
                                    }
                                }
                                maxScale = Math.Min(maxScale, 20);
                                c.Scale = (byte)maxScale; c.Precision = (byte)Math.Min(38, Math.Max(18, maxInt + maxScale));
                            }
                            break;
                        }
                    case "timestamp": case "timestamptz": c.Type = 0x2A; c.Scale = 7; break;
                    case "date": c.Type = 0x28; break;
                    case "time": c.Type = 0x29; c.Scale = 7; break;
                    case "uuid": c.Type = 0x24; c.Size = 16; break;
                    case "bytea":
                        {
                            c.Type = 0xA5;
                            int max = rows.Count == 0 ? 0 : rows.Max(r => (r[i] as byte[])?.Length ?? 0);
                            c.Size = max <= 8000 ? 8000 : 0xFFFF;
                            break;
                        }
                    default:
                        {
                            c.Type = 0xE7;
                            for (int k = 0; k < rows.Count; k++) if (rows[k][i] != null && !(rows[k][i] is string)) rows[k][i] = TokenWriter.ToText(rows[k][i]);
                            int max = rows.Count == 0 ? 0 : rows.Max(r => (r[i] as string)?.Length ?? 0);
                            c.Size = max <= 4000 ? 8000 : 0xFFFF;
                            break;
                        }
                }
                cols.Add(c);
            }
            return cols;
        }

        string ColumnName(string pgName)
        {
            if (pgName == "?column?") return "";
            if (stmtNames != null && stmtNames.TryGetValue(pgName, out var n)) return n;
            if (caseMap.TryGetValue(pgName, out n)) return n;
            if (stmtFuncs != null && stmtFuncs.Contains(pgName)) return "";
            return pgName;
        }

        static ColInfo ColFor(SqlVal v)
        {
            switch (v.Type)
            {
                case "int": return new ColInfo { Type = 0x26, Size = 4 };
                case "bigint": return new ColInfo { Type = 0x26, Size = 8 };
                case "smallint": return new ColInfo { Type = 0x26, Size = 2 };
                case "tinyint": return new ColInfo { Type = 0x26, Size = 1 };
                case "bit": return new ColInfo { Type = 0x68, Size = 1 };
                case "float": return new ColInfo { Type = 0x6D, Size = 8 };
                case "real": return new ColInfo { Type = 0x6D, Size = 4 };
                case "decimal": case "numeric": return new ColInfo { Type = 0x6A, Precision = (byte)Math.Max(1, v.Precision), Scale = (byte)v.Scale };
                // money and smallmoney output parameters are described as decimal(19,4) here,
                // while SQL Server sends them with its own money types.
                case "money": case "smallmoney": return new ColInfo { Type = 0x6A, Precision = 19, Scale = 4 };
                case "datetime": case "datetime2": case "smalldatetime": case "datetimeoffset": return new ColInfo { Type = 0x2A, Scale = 7 };
                case "date": return new ColInfo { Type = 0x28 };
                case "time": return new ColInfo { Type = 0x29, Scale = 7 };
                case "uniqueidentifier": return new ColInfo { Type = 0x24, Size = 16 };
                case "varbinary": case "binary": case "image": return new ColInfo { Type = 0xA5, Size = 0xFFFF };
                default: return new ColInfo { Type = 0xE7, Size = 0xFFFF };
            }
        }
    }
}
