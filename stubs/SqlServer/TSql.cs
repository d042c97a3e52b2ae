// Stand-in for SQL Server: a TDS server that hands every statement to PostgreSQL (Npgsql).
// This file: T-SQL lexer and batch parser. The parser only finds statement boundaries and the
// procedural frame (DECLARE, SET @v, SELECT @v =, IF/ELSE, WHILE, BEGIN/END, transactions, EXEC);
// every expression and query is handed, translated, to PostgreSQL.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    public enum TK { Word, QIdent, Str, Num, Bin, Var, SysVar, Op, LParen, RParen, Comma, Semi, Dot }

    public sealed class Tok
    {
        public TK K;
        public string T;   // text: identifier/keyword as written, string value unescaped, operator
        public string U => T.ToUpperInvariant();
        public Tok(TK k, string t) { K = k; T = t; }
        public bool Is(string upperWord) => K == TK.Word && string.Equals(T, upperWord, StringComparison.OrdinalIgnoreCase);
        public bool IsOp(string op) => K == TK.Op && T == op;
        public bool IsIdent => K == TK.Word || K == TK.QIdent;
        public override string ToString() => K + ":" + T;
    }

    public sealed class TSqlException : Exception
    {
        public int Number;
        public TSqlException(int number, string msg) : base(msg) { Number = number; }
    }

    public static class Lexer
    {
        public static List<Tok> Lex(string s)
        {
            var r = new List<Tok>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
                // An unterminated block comment silently consumes the rest of the batch here,
                // whereas SQL Server rejects the batch with a missing end comment mark error.
                if (c == '/' && i + 1 < n && s[i + 1] == '*')
                {
                    int depth = 0;
                    while (i < n)
                    {
                        if (i + 1 < n && s[i] == '/' && s[i + 1] == '*') { depth++; i += 2; }
                        else if (i + 1 < n && s[i] == '*' && s[i + 1] == '/') { depth--; i += 2; if (depth == 0) break; }
                        else i++;
                    }
                    continue;
                }
                if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { i++; c = '\''; }
                // A string literal with no closing quote simply ends at the end of the text here
                // without error, whereas SQL Server rejects the batch with an unclosed quotation
                // mark error.
                if (c == '\'')
                {
                    var sb = new StringBuilder(); i++;
                    while (i < n)
                    {
                        if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; }
                        sb.Append(s[i++]);
                    }
                    r.Add(new Tok(TK.Str, sb.ToString())); continue;
                }
                if (c == '[')
                {
                    var sb = new StringBuilder(); i++;
                    while (i < n)
                    {
                        if (s[i] == ']') { if (i + 1 < n && s[i + 1] == ']') { sb.Append(']'); i += 2; continue; } i++; break; }
                        sb.Append(s[i++]);
                    }
                    r.Add(new Tok(TK.QIdent, sb.ToString())); continue;
                }
                // Double-quoted text is always read as an identifier here, even after SET
                // QUOTED_IDENTIFIER OFF, whereas under that setting SQL Server reads it as a
                // string literal.
                if (c == '"')
                {
                    var sb = new StringBuilder(); i++;
                    while (i < n)
                    {
                        if (s[i] == '"') { if (i + 1 < n && s[i + 1] == '"') { sb.Append('"'); i += 2; continue; } i++; break; }
                        sb.Append(s[i++]);
                    }
                    r.Add(new Tok(TK.QIdent, sb.ToString())); continue;
                }
                if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
                {
                    int st = i + 2; i = st;
                    while (i < n && Uri.IsHexDigit(s[i])) i++;
                    r.Add(new Tok(TK.Bin, s.Substring(st, i - st))); continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                {
                    int st = i;
                    while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || ((s[i + 1] == '-' || s[i + 1] == '+') && i + 2 < n && char.IsDigit(s[i + 2]))))
                    {
                        i += 2; while (i < n && char.IsDigit(s[i])) i++;
                    }
                    r.Add(new Tok(TK.Num, s.Substring(st, i - st))); continue;
                }
                if (c == '@')
                {
                    int st = i; bool sys = i + 1 < n && s[i + 1] == '@';
                    i += sys ? 2 : 1;
                    while (i < n && IsIdentChar(s[i])) i++;
                    r.Add(new Tok(sys ? TK.SysVar : TK.Var, s.Substring(st, i - st))); continue;
                }
                if (char.IsLetter(c) || c == '_' || c == '#')
                {
                    int st = i;
                    while (i < n && IsIdentChar(s[i])) i++;
                    r.Add(new Tok(TK.Word, s.Substring(st, i - st))); continue;
                }
                switch (c)
                {
                    case '(': r.Add(new Tok(TK.LParen, "(")); i++; continue;
                    case ')': r.Add(new Tok(TK.RParen, ")")); i++; continue;
                    case ',': r.Add(new Tok(TK.Comma, ",")); i++; continue;
                    case ';': r.Add(new Tok(TK.Semi, ";")); i++; continue;
                    case '.': r.Add(new Tok(TK.Dot, ".")); i++; continue;
                }
                string two = i + 1 < n ? s.Substring(i, 2) : "";
                if (two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "!<" || two == "!>" || two == "+=" || two == "-=" || two == "*=" || two == "/=" || two == "||")
                { r.Add(new Tok(TK.Op, two)); i += 2; continue; }
                r.Add(new Tok(TK.Op, c.ToString())); i++;
            }
            return r;
        }

        static bool IsIdentChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$' || c == '@';
    }

    // ---- statements ----
    public abstract class Stmt { }
    public sealed class SimpleStmt : Stmt { public List<Tok> Toks; public override string ToString() => string.Join(" ", Toks.Select(t => t.T)); }
    public sealed class DeclareStmt : Stmt { public List<(string name, List<Tok> type, List<Tok> init)> Vars = new(); }
    public sealed class SetVarStmt : Stmt { public string Name; public string Op; public List<Tok> Expr; }
    public sealed class SetOptionStmt : Stmt { public List<Tok> Toks; }
    public sealed class SelectAssignStmt : Stmt { public List<string> Targets = new(); public List<Tok> Toks; }
    public sealed class IfStmt : Stmt { public List<Tok> Cond; public Stmt Then, Else; }
    public sealed class WhileStmt : Stmt { public List<Tok> Cond; public Stmt Body; }
    public sealed class BlockStmt : Stmt { public List<Stmt> Body = new(); }
    public sealed class TranStmt : Stmt { public string Kind; public string Name; }
    public sealed class ExecStmt : Stmt { public string ResultVar; public List<Tok> Proc; public List<(string name, List<Tok> expr, bool output)> Args = new(); public List<Tok> Dynamic; }
    public sealed class ReturnStmt : Stmt { }
    public sealed class BreakStmt : Stmt { public bool Continue; }
    public sealed class NoopStmt : Stmt { public string What; }
    public sealed class RaiseStmt : Stmt { public List<Tok> Args; }
    public sealed class UseStmt : Stmt { public string Db; }
    public sealed class CursorStmt : Stmt { public string Kind, Name; public List<Tok> Query; public List<string> Into = new(); }

    public sealed class Parser
    {
        readonly List<Tok> t;
        int p;
        public Parser(List<Tok> toks) { t = toks; }

        Tok Peek(int k = 0) => p + k < t.Count ? t[p + k] : null;
        bool AtWord(string w, int k = 0) => Peek(k) != null && Peek(k).Is(w);

        public List<Stmt> ParseBatch()
        {
            var r = new List<Stmt>();
            while (true)
            {
                while (Peek() != null && Peek().K == TK.Semi) p++;
                if (Peek() == null) break;
                var s = ParseStatement();
                if (s != null) r.Add(s);
            }
            return r;
        }

        static readonly HashSet<string> Starts = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT","INSERT","UPDATE","DELETE","DECLARE","SET","IF","ELSE","WHILE","BEGIN","END","CREATE","ALTER","DROP",
            "EXEC","EXECUTE","RETURN","PRINT","TRUNCATE","COMMIT","ROLLBACK","GO","USE","RAISERROR","THROW","BREAK","CONTINUE",
            "MERGE","SAVE","WITH","GRANT","DENY","REVOKE","DBCC","CHECKPOINT","OPEN","FETCH","CLOSE","DEALLOCATE"
        };

        Stmt ParseStatement()
        {
            var tok = Peek();
            if (tok.K == TK.Word)
            {
                switch (tok.U)
                {
                    // GO is skipped as a separator here, whereas SQL Server itself does not accept
                    // GO and reports a syntax error if it is sent; only client tools such as
                    // sqlcmd treat it as a batch separator.
                    case "GO": p++; return null;
                    case "BEGIN":
                        if (AtWord("TRAN", 1) || AtWord("TRANSACTION", 1) || AtWord("DISTRIBUTED", 1))
                        {
                            p += AtWord("DISTRIBUTED", 1) ? 3 : 2;
                            return new TranStmt { Kind = "BEGIN", Name = OptTranName() };
                        }
                        // SQL Server supports BEGIN TRY ... END TRY BEGIN CATCH ... END CATCH, but
                        // this stub rejects any BEGIN TRY with error 50000.
                        if (AtWord("TRY", 1))
                            throw new TSqlException(50000, "BEGIN TRY is not supported by the SQL Server stand-in");
                        {
                            p++;
                            var b = new BlockStmt();
                            while (true)
                            {
                                while (Peek() != null && Peek().K == TK.Semi) p++;
                                if (Peek() == null) throw new TSqlException(102, "Incorrect syntax: BEGIN without END");
                                if (Peek().Is("END")) { p++; break; }
                                var s = ParseStatement();
                                if (s != null) b.Body.Add(s);
                            }
                            return b;
                        }
                    case "IF":
                        {
                            p++;
                            var cond = ReadUntilBoundary("IF");
                            var st = new IfStmt { Cond = cond };
                            while (Peek() != null && Peek().K == TK.Semi) p++;
                            st.Then = ParseStatement();
                            while (Peek() != null && Peek().K == TK.Semi) p++;
                            if (AtWord("ELSE")) { p++; st.Else = ParseStatement(); }
                            return st;
                        }
                    case "WHILE":
                        {
                            p++;
                            var cond = ReadUntilBoundary("WHILE");
                            return new WhileStmt { Cond = cond, Body = ParseStatement() };
                        }
                    case "DECLARE": return ParseDeclare();
                    case "SET":
                        if (Peek(1) != null && Peek(1).K == TK.Var)
                        {
                            p++;
                            var name = Peek().T; p++;
                            var op = Peek(); p++;
                            string o = op.T;
                            var expr = ReadUntilBoundary("SETVAR");
                            return new SetVarStmt { Name = name, Op = o, Expr = expr };
                        }
                        return new SetOptionStmt { Toks = ReadSimple() };
                    case "COMMIT":
                    case "ROLLBACK":
                        {
                            p++;
                            if (AtWord("TRAN") || AtWord("TRANSACTION") || AtWord("WORK")) p++;
                            return new TranStmt { Kind = tok.U, Name = OptTranName() };
                        }
                    case "SAVE":
                        p++; if (AtWord("TRAN") || AtWord("TRANSACTION")) p++;
                        return new TranStmt { Kind = "SAVE", Name = OptTranName() };
                    case "EXEC":
                    case "EXECUTE": return ParseExec();
                    // The value after RETURN is read and dropped, and ReturnStmt has no field for
                    // it, so no status code is kept; in SQL Server, RETURN n sets the integer
                    // status that EXEC @r = proc receives.
                    case "RETURN": p++; ReadUntilBoundary("RETURN"); return new ReturnStmt();
                    case "BREAK": p++; return new BreakStmt();
                    case "CONTINUE": p++; return new BreakStmt { Continue = true };
                    // The PRINT expression is read and dropped, so no message text is kept; SQL
                    // Server sends PRINT output to the client as an informational message.
                    case "PRINT": p++; ReadUntilBoundary("PRINT"); return new NoopStmt { What = "PRINT" };
                    case "RAISERROR": case "THROW": return new RaiseStmt { Args = ReadSimple() };
                    case "USE":
                        {
                            p++; var db = Peek(); p++;
                            return new UseStmt { Db = db.T };
                        }
                    case "SELECT": return ParseSelect();
                    case "OPEN": case "CLOSE": case "DEALLOCATE":
                        p += 2;
                        return new CursorStmt { Kind = tok.U, Name = Peek(-1).T };
                    case "FETCH":
                        {
                            var c = new CursorStmt { Kind = "FETCH" };
                            while (Peek() != null && !AtWord("INTO")) { c.Name = Peek().T; p++; }
                            do { p++; c.Into.Add(Peek().T); p++; } while (Peek() != null && Peek().K == TK.Comma);
                            return c;
                        }
                }
            }
            return new SimpleStmt { Toks = ReadSimple() };
        }

        string OptTranName()
        {
            var n = Peek();
            if (n == null || n.K == TK.Semi) return null;
            if (n.K == TK.Var || (n.IsIdent && !Starts.Contains(n.T))) { p++; return n.T; }
            return null;
        }

        Stmt ParseDeclare()
        {
            p++;
            if (AtWord("CURSOR", 1))
            {
                var c = new CursorStmt { Kind = "DECLARE", Name = Peek().T };
                while (!AtWord("FOR")) p++;
                p++;
                c.Query = ReadSimple();
                return c;
            }
            var d = new DeclareStmt();
            while (true)
            {
                var v = Peek();
                if (v == null || v.K != TK.Var) throw new TSqlException(102, "Incorrect syntax near DECLARE");
                p++;
                if (AtWord("AS")) p++;
                var type = new List<Tok>();
                // DECLARE @t TABLE (...) declares a table variable in SQL Server, but this stub
                // refuses it with error 50000.
                if (AtWord("TABLE")) throw new TSqlException(50000, "table variables are not supported by the SQL Server stand-in");
                type.Add(Peek()); p++;
                if (Peek() != null && Peek().K == TK.LParen)
                {
                    int depth = 0;
                    do
                    {
                        var x = Peek(); if (x.K == TK.LParen) depth++; else if (x.K == TK.RParen) depth--;
                        type.Add(x); p++;
                    } while (depth > 0);
                }
                List<Tok> init = null;
                if (Peek() != null && Peek().IsOp("="))
                {
                    p++;
                    init = ReadUntilBoundary("DECLARE", stopAtComma: true);
                }
                d.Vars.Add((v.T, type, init));
                if (Peek() != null && Peek().K == TK.Comma) { p++; continue; }
                break;
            }
            return d;
        }

        Stmt ParseExec()
        {
            p++;
            var e = new ExecStmt();
            if (Peek() != null && Peek().K == TK.LParen)
            {
                // EXEC ('dynamic sql' + ...)
                e.Dynamic = ReadUntilBoundary("EXEC");
                return e;
            }
            if (Peek() != null && Peek().K == TK.Var && Peek(1) != null && Peek(1).IsOp("="))
            {
                e.ResultVar = Peek().T; p += 2;
            }
            e.Proc = new List<Tok>();
            while (Peek() != null && (Peek().IsIdent || Peek().K == TK.Dot) && !(e.Proc.Count > 0 && e.Proc[^1].IsIdent && Peek().IsIdent))
            { e.Proc.Add(Peek()); p++; }
            var args = ReadUntilBoundary("EXEC");
            // split at depth-0 commas
            int depth = 0; var cur = new List<Tok>();
            void Flush()
            {
                if (cur.Count == 0) return;
                string name = null; bool output = false;
                if (cur.Count >= 2 && cur[0].K == TK.Var && cur[1].IsOp("=")) { name = cur[0].T; cur.RemoveRange(0, 2); }
                if (cur.Count > 0 && (cur[^1].Is("OUTPUT") || cur[^1].Is("OUT"))) { output = true; cur.RemoveAt(cur.Count - 1); }
                e.Args.Add((name, cur, output));
                cur = new List<Tok>();
            }
            foreach (var x in args)
            {
                if (x.K == TK.LParen) depth++; else if (x.K == TK.RParen) depth--;
                if (x.K == TK.Comma && depth == 0) { Flush(); continue; }
                cur.Add(x);
            }
            Flush();
            return e;
        }

        Stmt ParseSelect()
        {
            var toks = ReadSimple();
            // SELECT [ALL|DISTINCT] [TOP (n)] @v = expr, ...
            int i = 1;
            if (i < toks.Count && (toks[i].Is("DISTINCT") || toks[i].Is("ALL"))) i++;
            if (i < toks.Count && toks[i].Is("TOP"))
            {
                i++;
                if (i < toks.Count && toks[i].K == TK.LParen) { int d = 0; do { if (toks[i].K == TK.LParen) d++; else if (toks[i].K == TK.RParen) d--; i++; } while (d > 0); }
                else i++;
            }
            if (!(i + 1 < toks.Count && toks[i].K == TK.Var && (toks[i + 1].IsOp("=") || toks[i + 1].IsOp("+="))))
                return new SimpleStmt { Toks = toks };
            var s = new SelectAssignStmt();
            var outToks = new List<Tok>();
            int depth = 0, caseDepth = 0;
            for (int j = 0; j < toks.Count; j++)
            {
                var x = toks[j];
                if (depth == 0 && caseDepth == 0 && (j == i || (j > i && toks[j - 1].K == TK.Comma)) && x.K == TK.Var && j + 1 < toks.Count && toks[j + 1].IsOp("="))
                {
                    s.Targets.Add(x.T); j++; continue;
                }
                if (x.K == TK.LParen) depth++; else if (x.K == TK.RParen) depth--;
                else if (x.Is("CASE")) caseDepth++; else if (x.Is("END") && caseDepth > 0) caseDepth--;
                else if (depth == 0 && caseDepth == 0 && (x.Is("FROM") || x.Is("WHERE"))) i = int.MaxValue - 10;
                outToks.Add(x);
            }
            s.Toks = outToks;
            return s;
        }

        /// <summary>Reads one plain statement (query, DML, DDL, SET option) up to the next statement boundary.</summary>
        List<Tok> ReadSimple()
        {
            var first = Peek();
            var r = new List<Tok> { first }; p++;
            string kind = first.U;
            int depth = 0, caseDepth = first.Is("CASE") ? 1 : 0;
            bool seenSet = false, seenQuery = false, cteMainSeen = false;
            while (Peek() != null)
            {
                var x = Peek();
                if (x.K == TK.LParen) depth++;
                else if (x.K == TK.RParen) { depth--; if (depth < 0) break; }
                else if (depth == 0)
                {
                    if (x.K == TK.Semi) { p++; break; }
                    if (x.K == TK.Word)
                    {
                        string u = x.U;
                        if (u == "CASE") caseDepth++;
                        else if (u == "END" && caseDepth > 0) caseDepth--;
                        else if (caseDepth == 0 && Starts.Contains(u))
                        {
                            var prev = r[^1]; var next = Peek(1);
                            bool cont = kind == "GRANT" && !r.Any(y => y.Is("ON")); // GRANT SELECT, INSERT, UPDATE, DELETE ON ...
                            switch (u)
                            {
                                case "SELECT":
                                    if (prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT") || prev.K == TK.LParen) cont = true;
                                    else if (kind == "INSERT" && !seenQuery) { cont = true; seenQuery = true; }
                                    else if (kind == "CREATE" && prev.Is("AS")) cont = true;
                                    else if (kind == "WITH" && !cteMainSeen && prev.K == TK.RParen) { cont = true; cteMainSeen = true; }
                                    break;
                                case "INSERT": case "UPDATE": case "DELETE": case "MERGE":
                                    if (prev.Is("ON") && u != "INSERT" && (kind == "CREATE" || kind == "ALTER")) cont = true;
                                    else if (kind == "WITH" && !cteMainSeen && prev.K == TK.RParen) { cont = true; cteMainSeen = true; }
                                    break;
                                case "SET":
                                    if (kind == "UPDATE" && !seenSet) { cont = true; seenSet = true; }
                                    else if (prev.Is("DELETE") || prev.Is("UPDATE")) cont = true;
                                    break;
                                case "ALTER": case "DROP":
                                    if (kind == "ALTER" && next != null && (next.Is("COLUMN") || next.Is("CONSTRAINT"))) cont = true;
                                    break;
                                case "IF":
                                    if (prev.Is("TABLE") || prev.Is("VIEW") || prev.Is("PROCEDURE") || prev.Is("FUNCTION") || prev.Is("INDEX") || prev.Is("DATABASE")) cont = true;
                                    break;
                                case "WITH":
                                    cont = true;
                                    break;
                                case "FETCH":
                                    cont = prev.Is("ROWS") || prev.Is("ROW");
                                    break;
                            }
                            if (!cont) break;
                        }
                        else if (caseDepth == 0 && kind == "INSERT" && u == "VALUES") seenQuery = true;
                    }
                }
                r.Add(x); p++;
            }
            return r;
        }

        /// <summary>Reads an IF/WHILE condition or an expression up to the next statement start.</summary>
        List<Tok> ReadUntilBoundary(string context, bool stopAtComma = false)
        {
            var r = new List<Tok>();
            int depth = 0, caseDepth = 0;
            while (Peek() != null)
            {
                var x = Peek();
                if (x.K == TK.LParen) depth++;
                else if (x.K == TK.RParen) { if (depth == 0) break; depth--; }
                else if (depth == 0)
                {
                    if (x.K == TK.Semi) break;
                    if (stopAtComma && x.K == TK.Comma) break;
                    if (x.K == TK.Word)
                    {
                        if (x.Is("CASE")) caseDepth++;
                        else if (x.Is("END") && caseDepth > 0) caseDepth--;
                        else if (caseDepth == 0 && Starts.Contains(x.T) && !(x.Is("SELECT") && r.Count > 0 && (r[^1].Is("UNION") || r[^1].Is("ALL")))) break;
                    }
                }
                r.Add(x); p++;
            }
            return r;
        }
    }
}
