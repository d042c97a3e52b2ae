/*
 * Wraps any query in a ROW_NUMBER subquery so that only one page of its rows, counted from page 1,
 * is returned.
 */
namespace PRIDEMEX.Generica.BancoDados
{
    public class PaginarSQLServer : IPaginar
    {
        #region IPaginar Members

        public string Select(string sqlPaginar, string orderBy, int numPage)
        {
            // Pages default to 20 rows.
            return Select(sqlPaginar, orderBy, numPage, 20);
        }

        public string Select(string sqlPaginar, string orderBy, int numPage, int qtdItens)
        {
            // The row range is inclusive; page 3 with 20 rows gives rows 41 to 60.
            int resultFrom = numPage * qtdItens - qtdItens + 1;
            int resultEnd = numPage * qtdItens;

            string sql = "";

            sql += "		SELECT * FROM (	";
            // orderBy sets the numbering order, so it decides which rows fall on each page.
            sql += "			SELECT TDAT.*, ROW_NUMBER() OVER (ORDER BY " + orderBy + ") AS RowNum";
            sql += "			FROM (";
            sql += sqlPaginar;
            sql += "				) TDAT";
            sql += "			) TROW";
            sql += "		WHERE	";
            sql += "			TROW.RowNum >= " + resultFrom + " ";
            sql += "		AND TROW.RowNum <= " + resultEnd + " ";

            return sql;
        }

        #endregion
    }
}
