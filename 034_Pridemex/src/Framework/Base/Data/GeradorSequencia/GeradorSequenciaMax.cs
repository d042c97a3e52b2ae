/*
 * Builds a query that selects the highest value of the column in the entity's table plus one into
 * paramAtrib, or 1 when the table has no rows.
 */
namespace Pridemex.Framework.Base.Data.GeradorSequencia
{
    public class GeradorSequenciaMax : ISqlGeradorSequencia
    {
        // Post2017: Não suporta chave de sequencia com varios campos
        public string GetSequenciaCommand(Base.Data.QueryBuilder.QueryBuilder qb, object item, 
        string coluna, string paramAtrib, params string[] colunasDependentes)
        {
            var sbColuna = new System.Text.StringBuilder(coluna);

            return string.Format(@"SELECT {2} FROM ( SELECT COALESCE(MAX({1}), 0) + 1 nr_Sequencia FROM {0} ) X;", qb.EntidadeName, sbColuna.ToString(), paramAtrib);
        }
    }
}
