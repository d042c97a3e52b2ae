/*
 * Lists the TipoArquivo rows that belong to one screen id, using the inherited Query filter.
 */
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using System.Collections.Generic;
using System.Linq;

namespace Pridemex.PortalTransparencia.Repository
{
    public class TipoArquivoRepository : EntityRepository<TipoArquivo>, ITipoArquivoRepository
    {
        #region Métodos Públicos

        /// <summary>
        /// Listar Tipo de Arquivo Por Tela
        /// </summary>
        public IList<TipoArquivo> ListarPorTela(int idTela)
        {
            // An unknown screen id gives an empty list rather than null.
            return Query().Where(x => x.IdTela == idTela).ToList();
        }

        #endregion
    }
}
