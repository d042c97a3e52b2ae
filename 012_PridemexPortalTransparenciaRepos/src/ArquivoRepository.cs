/*
 * Reads Arquivo rows through the inherited Query, filtering either by type id or by exact
 * description.
 */
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using System.Collections.Generic;
using System.Linq;

namespace Pridemex.PortalTransparencia.Repository
{
    public class ArquivoRepository : EntityRepository<Arquivo>, IArquivoRepository
    {
        #region Métodos Públicos

        /// <summary>
        /// Listar Arquivo Por Tipo de Arquivo
        /// </summary>
        public IList<Arquivo> ListarPorTipoArquivo(int idTipoArquivo)
        {
            // Returns an empty list, not null, when no Arquivo has that type.
            return Query().Where(x => x.IdTipoArquivo == idTipoArquivo).ToList();
        }

        /// <summary>
        /// Obter Arquivo Por Descrição
        /// </summary>
        public Arquivo ObterPorDescricao(string desArquivo)
        {
            // Every match is loaded; with duplicate descriptions the first in query order is
            // returned, and null when nothing matches.
            var entities = Query().Where(x => x.DesArquivo == desArquivo).ToList();

            if (entities.Count > 0)
                return entities.FirstOrDefault();
            else
                return null;
        }

        #endregion
    }
}
