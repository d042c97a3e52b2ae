/*
 * Wraps a query in database-specific paging SQL, choosing the builder from the TypeConn
 * application setting on every call.
 */
using System;
using System.Linq;
using System.Configuration;

namespace PRIDEMEX.Generica.BancoDados
{
    public class Paginar
    {
        private static IPaginar Paginador(string bancoDados)
        {
            IPaginar paginador = null;

            // The match is exact and case-sensitive. "sql", "oracle" and "fdb" select a builder,
            // and "mysql" throws its own message. Any other value, including a missing setting,
            // falls through to the generic exception below.
            switch (bancoDados)
            {
                case "sql":
                    paginador = new PaginarSQLServer();
                    break;
                case "oracle":
                    paginador = new PaginarOracle();
                    break;
                case "fdb":
                    paginador = new PaginarFirebird();
                    break;
                case "mysql":
                    throw new Exception("Paginador para MySQL não implementado!");                    
            }

            if (paginador == null)
            {
                throw new Exception("Paginador não implementado para este banco de dados!");
            }

            return paginador;
        }

        public static string Select(string sqlPaginar, string orderBy, int numPage)
        {
            string sTypeConn = ConfigurationManager.AppSettings["TypeConn"];

            IPaginar ipag = Paginador(sTypeConn);

            // This overload leaves the page size to the builder; Firebird and Oracle use 20.
            return ipag.Select(sqlPaginar, orderBy, numPage);
        }

        public static string Select(string sqlPaginar, string orderBy, int numPage, int qtdPorPagina)
        {
            string sTypeConn = ConfigurationManager.AppSettings["TypeConn"];

            IPaginar ipag = Paginador(sTypeConn);

            return ipag.Select(sqlPaginar, orderBy, numPage, qtdPorPagina);
        }
    }
}
