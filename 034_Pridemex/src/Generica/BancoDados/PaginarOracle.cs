using System.Linq;

namespace PRIDEMEX.Generica.BancoDados
{
    public class PaginarOracle:IPaginar 
    {
        public string Select(string sqlPaginar, string orderBy, int numPage)
        {
            return this.Select(sqlPaginar, orderBy, numPage, 20);
        }

        public string Select(string sqlPaginar, string orderBy, int numPage, int qtdItens)
        {
            int linhaInicial, linhaFinal;
            // Page numbers start at 1 and ROWNUM too: page 2 with 20 items gives rows 21 to 40.
            linhaInicial = (("" + numPage) == "" ? 0 : numPage) * qtdItens - qtdItens + 1;
            linhaFinal = ((("" + numPage) == "" ? 0 : numPage) * qtdItens);

            
            string sqlPagina = "";
            sqlPagina += "SELECT * FROM (";
            // RN is filtered in the outer level, after the alias is defined, and
            // rows are numbered in orderBy order when it is given.
            sqlPagina += "SELECT ROWNUM RN, TROWS.* FROM (";
            sqlPagina += string.IsNullOrWhiteSpace(orderBy) ? sqlPaginar : "SELECT * FROM (" + sqlPaginar + ") ORDER BY " + orderBy;
            sqlPagina += ") TROWS ";
            sqlPagina += ") ITENS ";
            sqlPagina += "WHERE ";
            sqlPagina += "RN >= " + linhaInicial + " ";
            sqlPagina += "AND RN <= " + linhaFinal;

            return sqlPagina;
        }
    }
}
