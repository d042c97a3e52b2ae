// Stand-in for SQL Server: a TDS server that hands every statement to PostgreSQL (Npgsql).
// This file: command line, PostgreSQL settings, database creation and the script mode.
//   SqlServerStandIn [--port 1433]                         serve TDS on 127.0.0.1 (env STANDIN_PORT)
//   SqlServerStandIn --create-db NAME                      create the PostgreSQL database for NAME (+ compat layer)
//   SqlServerStandIn --run-script FILE --database NAME     run a T-SQL script (GO-separated batches) through the translation
//   SqlServerStandIn --run-pg FILE --database NAME         run a PostgreSQL script as is
// PostgreSQL: STANDIN_PG_HOST (127.0.0.1), STANDIN_PG_PORT (5432), STANDIN_PG_USER / STANDIN_PG_PASSWORD (tds_standin).
// Logins: sa with STANDIN_SA_PASSWORD (standin); the others are PostgreSQL roles made by sp_addlogin.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;

namespace SqlServerStandIn
{
    public static class Config
    {
        static string Env(string k, string d) => string.IsNullOrEmpty(Environment.GetEnvironmentVariable(k)) ? d : Environment.GetEnvironmentVariable(k);
        public static string PgHost => Env("STANDIN_PG_HOST", "127.0.0.1");
        public static string PgPort => Env("STANDIN_PG_PORT", "5432");
        public static string PgUser => Env("STANDIN_PG_USER", "tds_standin");
        public static string PgPassword => Env("STANDIN_PG_PASSWORD", "tds_standin");
        public static string SaPassword => Env("STANDIN_SA_PASSWORD", "standin");
        public static string PgDescription => $"{PgUser}@{PgHost}:{PgPort}";
        /// <summary>PostgreSQL database for a SQL Server database name: lower case (SQL Server names are case-insensitive).</summary>
        public static string PgDbName(string db) => db.Trim('[', ']', '"').ToLowerInvariant();
        public static string PgConnString(string db) =>
            $"Host={PgHost};Port={PgPort};Username={PgUser};Password={PgPassword};Database={db};Pooling=true;Timeout=15;Command Timeout=0;Include Error Detail=true;No Reset On Close=false";
        public static string CompatSql => File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "sql", "compat.sql"));
    }

    public static class Admin
    {
        public static void EnsureDatabase(string name)
        {
            string db = Config.PgDbName(name);
            using (var c = new NpgsqlConnection(Config.PgConnString("postgres")))
            {
                c.Open();
                using var q = new NpgsqlCommand("SELECT 1 FROM pg_database WHERE datname = $1", c);
                q.Parameters.Add(new NpgsqlParameter { Value = db });
                if (q.ExecuteScalar() == null)
                {
                    using var cr = new NpgsqlCommand("CREATE DATABASE " + Translator.IdentName(db) + " TEMPLATE template0 ENCODING 'UTF8'", c);
                    cr.ExecuteNonQuery();
                    Log.Info("created database " + db);
                }
            }
            using (var c = new NpgsqlConnection(Config.PgConnString(db)))
            {
                c.Open();
                using var cmd = new NpgsqlCommand(Config.CompatSql, c);
                cmd.ExecuteNonQuery();
            }
            NpgsqlConnection.ClearAllPools();
        }

        public static void DropDatabase(string name)
        {
            NpgsqlConnection.ClearAllPools();
            using var c = new NpgsqlConnection(Config.PgConnString("postgres"));
            c.Open();
            using var cr = new NpgsqlCommand("DROP DATABASE IF EXISTS " + Translator.IdentName(Config.PgDbName(name)) + " WITH (FORCE)", c);
            cr.ExecuteNonQuery();
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            string Arg(string k) { int i = Array.IndexOf(args, k); return i >= 0 && i + 1 < args.Length ? args[i + 1] : null; }
            try
            {
                if (Arg("--create-db") != null)
                {
                    foreach (var n in Arg("--create-db").Split(',', StringSplitOptions.RemoveEmptyEntries)) Admin.EnsureDatabase(n.Trim());
                    return 0;
                }
                if (Arg("--run-pg") != null)
                {
                    using var c = new NpgsqlConnection(Config.PgConnString(Config.PgDbName(Arg("--database") ?? "master")));
                    c.Open();
                    using var cmd = new NpgsqlCommand(File.ReadAllText(Arg("--run-pg")), c);
                    cmd.ExecuteNonQuery();
                    return 0;
                }
                if (Arg("--run-script") != null) return RunScript(Arg("--run-script"), Arg("--database") ?? "master");
                int port = int.Parse(Arg("--port") ?? Environment.GetEnvironmentVariable("STANDIN_PORT") ?? "1433");
                new Server(port).Run();
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("SqlServerStandIn: " + e.Message);
                return 1;
            }
        }

        /// <summary>Runs a T-SQL script through the same translation as the TDS requests; batches are separated by GO lines.</summary>
        static int RunScript(string file, string db)
        {
            var session = new Session(null);
            session.Open(db);
            session.LoginDatabase = db;
            var batches = Regex.Split(File.ReadAllText(file), @"^\s*GO\s*;?\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            int failed = 0;
            foreach (var batch in batches.Where(b => b.Trim().Length > 0))
            {
                var payload = new MemoryStream();
                payload.Write(BitConverter.GetBytes(4), 0, 4); // empty ALL_HEADERS
                var text = Encoding.Unicode.GetBytes(batch);
                payload.Write(text, 0, text.Length);
                var reply = session.Handle(TdsConst.PktSqlBatch, 1, payload.ToArray(), () => false);
                foreach (var err in Errors(reply)) { Console.Error.WriteLine($"{file}: {err}"); failed++; }
            }
            session.Dispose();
            return failed == 0 ? 0 : 1;
        }

        /// <summary>Pulls the ERROR token texts out of a reply.</summary>
        static System.Collections.Generic.IEnumerable<string> Errors(byte[] reply)
        {
            // Replies of the script mode carry only ERROR/INFO/DONE/ENVCHANGE/COLMETADATA/ROW tokens; scan for ERROR (0xAA)
            // tokens conservatively by re-reading their framing where it is certain: an error is always followed by a DONE with the error bit.
            var list = new System.Collections.Generic.List<string>();
            for (int i = 0; i + 3 < reply.Length; i++)
            {
                if (reply[i] != 0xAA) continue;
                int len = BitConverter.ToUInt16(reply, i + 1);
                if (i + 3 + len > reply.Length || len < 14) continue;
                int msgLen = BitConverter.ToUInt16(reply, i + 9);
                if (11 + msgLen * 2 > len + 3) continue;
                int number = BitConverter.ToInt32(reply, i + 3);
                string msg = Encoding.Unicode.GetString(reply, i + 11, msgLen * 2);
                if (i + 3 + len < reply.Length && (reply[i + 3 + len] == 0xFD || reply[i + 3 + len] == 0xFF))
                { list.Add($"error {number}: {msg}"); i += 2 + len; }
            }
            return list;
        }
    }
}
