/*
 * Looks up ArquivoItem rows in three ways: by exact name, by owning Arquivo id, and by screen id.
 * The screen lookup joins the screen's TipoArquivo rows to Arquivo rows flagged IsExibir and then
 * to their items. Each method builds its filter on the inherited Query or Set helpers and
 * materializes the result with ToList.
 */
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using System.Collections.Generic;
using System.Linq;

namespace Pridemex.PortalTransparencia.Repository
{
    public class ArquivoItemItemRepository : EntityRepository<ArquivoItem>, IArquivoItemRepository
    {
        #region Métodos Públicos

        /// <summary>
        /// Obter Arquivo Item Por Nome Arquivo Item
        /// </summary>
        public ArquivoItem ObterPorNomArquivoItem(string nomArquivoItem)
        {
            // Matching is by exact equality on NomArquivoItem; with duplicate names the first row
            // in query order is returned, and null when there is none.
            var query = Query().Where(x => x.NomArquivoItem == nomArquivoItem);

            if (query.Count() > 0)
                return query.FirstOrDefault();
            else
                return null;
        }

        /// <summary>
        /// Listar Itens de um Arquivo
        /// </summary>
        public IList<ArquivoItem> ListarPorArquivo(int idArquivo)
        {
            // An Arquivo with no items yields an empty list rather than null.
            return Query().Where(x => x.IdArquivo == idArquivo).ToList();
        }

        /// <summary>
        /// Listar os itens por tela com os arquivos ativos
        /// </summary>
        /// <param name="idTela">Id da tela</param>
        /// <returns>Lista de Itens de Arquivos ativos</returns>
        public IList<ArquivoItem> ListarAtivosPorTela(int idTela)
        {
            var queryTipoArquivo = this.Set<TipoArquivo>().Query(x => x.IdTela == idTela);
            var queryArquivos = this.Set<Arquivo>().Query(w => w.IsExibir);
            var queryArquivoItem = this.Set<ArquivoItem>().Query();

            // Type rows are inner-joined to visible files, then each file is paired with its items
            // as Left and Right; a file without items keeps its row with Id forced to 0 and a null
            // item name.
            var queryJoin = (from a in queryTipoArquivo
                             join b in queryArquivos on a.Id equals b.IdTipoArquivo
                             select b).LeftJoin(queryArquivoItem, x => x.Id, y => y.IdArquivo, (x) => x)
                             .Select(x =>
                                 new
                                 {
                                     Id = (int?)x.Right.Id == null ? 0 : x.Right.Id,
                                     NomArquivoItem = x.Right.NomArquivoItem,
                                     DesArquivo = x.Left.DesArquivo,
                                     DesTipoArquivo = x.Left.TipoArquivo.DesTipoArquivo,
                                     NumOrdem = x.Left.TipoArquivo.NumOrdem
                                 });


            // Rows are materialized first and then ordered in memory by the type's NumOrdem, so
            // ties keep the database order. NumOrdem is dropped from the returned items.
            return queryJoin.ToList().OrderBy(x => x.NumOrdem).Select(x => new ArquivoItem
            {
                Id = x.Id,
                NomArquivoItem = x.NomArquivoItem,
                DesArquivo = x.DesArquivo,
                DesTipoArquivo = x.DesTipoArquivo
            }).ToList();

        }

        #endregion
    }
}
