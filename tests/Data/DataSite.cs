using System;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
using Pridemex.Foundation.Core;
using Pridemex.Tests.Site;
using Xunit;

namespace Pridemex.Tests.Data
{
    /// <summary>
    /// The data tests run inside the portal site (SiteHost) against the SQL Server stand-in: the
    /// outer test starts the site once and hands one static method of this assembly to the site's
    /// domain, where the Bootstrapper's containers are filled. The helpers below run in that domain.
    /// </summary>
    public static class DataSite
    {
        private static SiteHost _site;

        public static void Run(Type type, string method)
        {
            if (_site == null)
            {
                var site = SiteHost.Current;
                // the first request runs Global.Application_Start (Bootstrapper.Init)
                site.Send("Shared/Error/wfError.aspx", null, null, null);
                _site = site;
            }
            _site.Run(type.FullName + ", " + type.Assembly.GetName().Name, method);
        }

        public static int Year => DateTime.Today.Year;

        /// <summary>
        /// A database of the stand-in, opened with the same server and login as the seed's PTServ rows.
        /// </summary>
        public static SqlConnection Open(string database)
        {
            var con = new SqlConnection("Server=127.0.0.1;Database=" + database + ";User Id=sa;Password=standin");
            con.Open();
            return con;
        }

        public static int Execute(string database, string sql, object args = null)
        {
            using (var con = Open(database))
            {
                return con.Execute(sql, args);
            }
        }

        public static System.Collections.Generic.List<T> Query<T>(string database, string sql, object args = null)
        {
            using (var con = Open(database))
            {
                return con.Query<T>(sql, args).ToList();
            }
        }

        public static T Scalar<T>(string database, string sql, object args = null)
        {
            using (var con = Open(database))
            {
                return con.ExecuteScalar<T>(sql, args);
            }
        }

        /// <summary>
        /// A facade call (AutoResult) succeeded; otherwise fails with the recorded errors.
        /// </summary>
        public static void Succeeded(IFacade facade)
        {
            Assert.True(facade.Resultado.IsSucesso, string.Join("; ", facade.Resultado.GetMensagens()
                .Select(m => m.Mensagem + " " + (m.Erro == null ? "" : m.Erro.ToString()))));
        }
    }

    [CollectionDefinition("Site data", DisableParallelization = true)]
    public class SiteDataCollection
    {
    }
}
