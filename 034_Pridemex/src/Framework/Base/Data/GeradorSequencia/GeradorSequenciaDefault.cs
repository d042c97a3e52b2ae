/*
 * Builds a SQL batch that keeps one counter per entity and key in the PRIDEMEXSequencia table. The
 * batch creates the row if it is missing, increments it, then selects the new number into
 * paramAtrib. The key is the column name followed by each dependent property's value, read from
 * the item by reflection.
 */
namespace Pridemex.Framework.Base.Data.GeradorSequencia
{
    public class GeradorSequenciaDefault : ISqlGeradorSequencia
    {
        public string GetSequenciaCommand(Base.Data.QueryBuilder.QueryBuilder qb, object item, 
        string coluna, string paramAtrib, params string[] colunasDependentes)
        {
            var sbColuna = new System.Text.StringBuilder(coluna);

            if (colunasDependentes != null && colunasDependentes.Length > 0)
            {
                foreach (var colunaDependente in colunasDependentes)
                {
                    // Example: coluna "nr_Item" with one dependent property whose value is 7 gives
                    // the key "nr_Item_7", so each parent value gets its own counter.
                    sbColuna.Append("_");
                    var strDependente = qb.Refletor.Propriedade(colunaDependente).GetValue(item, null);
                    sbColuna.Append(strDependente);
                }
            }

            // The INSERT adds a row holding 0 only when HAVING COUNT(1) = 0, that is, when no row
            // exists yet, so the UPDATE always finds a row and the first number issued is 1.
            // Single quotes in the key are doubled before it is embedded.
            return string.Format(@"INSERT INTO PRIDEMEXSequencia(nm_Objeto,nm_Sequencia,nr_Sequencia)
                            SELECT '{0}','{1}', COUNT(1) FROM PRIDEMEXSequencia
                            WHERE nm_Objeto = '{0}' AND nm_Sequencia = '{1}'
                            HAVING COUNT(1) = 0;
                            UPDATE PRIDEMEXSequencia SET nr_Sequencia = COALESCE(nr_Sequencia, 0) + 1 WHERE nm_Objeto = '{0}' AND nm_Sequencia = '{1}';
                            SELECT {2} FROM PRIDEMEXSequencia WHERE nm_Objeto = '{0}' AND nm_Sequencia = '{1}';", qb.EntidadeName, sbColuna.ToString().Replace("'", "''"), paramAtrib);
        }
    }
}
