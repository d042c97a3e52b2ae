/*
 * Business contract for Arquivo documents: fetch, save, delete, list all or by file type, and
 * toggle display.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Negócio da entidade <see cref="Arquivo" />.
    /// </summary>
    public interface IArquivoBusiness : IBusiness, IResultBag<Result>
    {
        Arquivo Obter(int id);
        void Salvar(Arquivo arquivo);
        void Excluir(int id);
        IList<Arquivo> Listar();
        /// <summary>
        /// The filter is the Id of the file type.
        /// </summary>
        IList<Arquivo> ListarPorTipoArquivo(int idTipoArquivo);
        /// <summary>
        /// IArquivoFacade describes this as inverting whether the Arquivo is shown on the site, not
        /// as setting it.
        /// </summary>
        void InverterExibicao(int id);
    }
}
