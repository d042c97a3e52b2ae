/*
 * Adds to the generic ArquivoItem repository a lookup by file name and listings by Arquivo or by
 * Tela.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="ArquivoItem" />.
    /// </summary>
    public interface IArquivoItemRepository : IRepository<ArquivoItem>
    {
        /// <summary>
        /// According to IArquivoFacade, SalvarItem saves only the file name in NomArquivoItem, so
        /// this lookup takes that name.
        /// </summary>
        ArquivoItem ObterPorNomArquivoItem(string nomArquivoItem);
        IList<ArquivoItem> ListarPorArquivo(int idArquivo);
        IList<ArquivoItem> ListarAtivosPorTela(int idTela);
    }
}
