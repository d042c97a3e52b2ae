/*
 * Wraps a caller's SQL in a Firebird query that orders it by the given clause and keeps one page
 * of rows with ROWS start TO end; the shorter overload uses 20 rows per page.
 */
using System.Linq;

namespace PRIDEMEX.Generica.BancoDados
{
    public class PaginarFirebird : IPaginar 
    {
        public string Select(string sqlPaginar, string orderBy, int numPage)
        {
            return this.Select(sqlPaginar, orderBy, numPage, 20);
        }

        public string Select(string sqlPaginar, string orderBy, int numPage, int qtdItens)
        {
            int linhaInicial, linhaFinal;
            // Page 1 with 20 items gives ROWS 1 TO 20; orderBy is inserted into the SQL as given.
            linhaInicial = (("" + numPage) == "" ? 0 : numPage) * qtdItens - qtdItens + 1;
            // The last row is numPage times qtdItens, so page 3 with 10 items gives ROWS 21 TO 30.
            linhaFinal = ((("" + numPage) == "" ? 0 : numPage) * qtdItens);

            string sqlPagina = "";
            sqlPagina += "\t\tSELECT * FROM (\t";
            sqlPagina += "\t\t\tSELECT TDAT.* ";
            sqlPagina += "\t\t\tFROM (" + sqlPaginar + "";
            sqlPagina += "\t\t\t\t) TDAT ORDER BY " + orderBy + " ";
            // ROWS trims the outer SELECT, after the inner ordering.
            sqlPagina += "\t\t\t) TROW ROWS " + linhaInicial + " TO " + linhaFinal + " ";

            return sqlPagina;
        }
    }
}
