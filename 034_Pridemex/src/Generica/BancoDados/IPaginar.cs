/*
 * Contract for turning a query into SQL that returns one numbered page of rows.
 */
using System;

namespace PRIDEMEX.Generica.BancoDados
{
    public interface IPaginar
    {
        string Select(string sqlPaginar, string orderBy, int numPage);
        String Select(String sqlPaginar, String orderBy, int numPage, int qtdItens);
    }
}
