using System.Collections.Generic;
using System.IO;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Facade
{
    /// <summary>
    /// Thin entry point that forwards document calls to IArquivoBusiness and file item calls to
    /// IArquivoItemBusiness. Results, errors and commits are handled by the AutoResult attribute on
    /// each member, not here.
    /// </summary>
    public class ArquivoFacade : BaseFacade, IArquivoFacade
    {
        private readonly IArquivoBusiness _busArquivo;
        private readonly IArquivoItemBusiness _busArquivoItem;

        /// <summary>
        /// Both dependencies are stored as given; none is checked for null here, so a missing one
        /// fails on first use.
        /// </summary>
        public ArquivoFacade(IArquivoBusiness busArquivo, IArquivoItemBusiness busArquivoItem)
        {
            _busArquivo = busArquivo;
            _busArquivoItem = busArquivoItem;
        }

        #region IArquivoFacade Members

        /// <summary>
        /// Método utilizado para salvar um <see cref="Arquivo" />
        /// </summary>
        /// <param name="arquivo">Objeto de transferência que contém as informações para gravação.</param>
        [AutoResult(AutoCommit = true)]
        public void Salvar(Arquivo arquivo)
        {
            _busArquivo.Salvar(arquivo);
        }

        /// <summary>
        /// Método utilizado para carregar um <see cref="Arquivo" />.
        /// </summary>
        /// <param name="id">Identificador do registro a ser carregado.</param>
        /// <returns>Retorna o objeto preenchido.</returns>
        [AutoResult]
        public Arquivo Obter(int id)
        {
            return _busArquivo.Obter(id);
        }

        /// <summary>
        /// Método utilizado para excluir um <see cref="Arquivo" />.
        /// </summary>
        /// <param name="id">Identificador do registro selecionado.</param>
        [AutoResult(AutoCommit = true)]
        public void Excluir(int id)
        {
            _busArquivo.Excluir(id);
        }

        /// <summary>
        /// Método utilizado para listar os <see cref="Arquivo" /> pelo tipo de arquivo.
        /// </summary>
        [AutoResult]
        public IList<Arquivo> ListarPorTipoArquivo(int idTipoArquivo)
        {
            return _busArquivo.ListarPorTipoArquivo(idTipoArquivo);
        }

        /// <summary>
        /// Método utilizado para inverter a exibição do <see cref="Arquivo" /> no site.
        /// </summary>
        /// <param name="id">Identificador do registro que será alterado</param>
        [AutoResult]
        public void InverterExibicao(int id)
        {
            // Declared as [AutoResult] without AutoCommit = true, unlike Salvar and Excluir, so
            // this change of state does not ask the wrapper to commit.
            _busArquivo.InverterExibicao(id);
        }

        #endregion

        #region IArquivoItemFacade Members

        /// <summary>
        /// Método utilizado para salvar um <see cref="ArquivoItem" />
        /// </summary>
        /// <param name="arquivo">Objeto de transferência que contém as informações para gravação.</param>
        [AutoResult]
        public void SalvarItem(ArquivoItem arquivo, Stream stream)
        {
            // Like InverterExibicao, this write is wrapped without AutoCommit = true. The stream
            // is passed straight through, and this method never opens or disposes it.
            _busArquivoItem.SalvarItem(arquivo, stream);
        }

        /// <summary>
        /// Método utilizado para carregar um <see cref="ArquivoItem" />.
        /// </summary>
        /// <param name="id">Identificador do registro a ser carregado.</param>
        /// <returns>Retorna o objeto preenchido.</returns>
        [AutoResult]
        public ArquivoItem ObterItem(int id)
        {
            // The item is loaded through the item business object's Obter, not SalvarItem's
            // counterpart on the document business.
            return _busArquivoItem.Obter(id);
        }

        /// <summary>
        /// Método utilizado para excluir um <see cref="ArquivoItem" />.
        /// </summary>
        /// <param name="id">Identificador do registro selecionado.</param>
        [AutoResult(AutoCommit = true)]
        public void ExcluirItem(int id, string caminhoArquivo)
        {
            // Takes the file path as well as the id, so removing the stored file can be handled
            // along with the record, inside the same committed call.
            _busArquivoItem.ExcluirItem(id, caminhoArquivo);
        }

        /// <summary>
        /// Método utilizado para listar o objeto de negócio Item de Arquivo
        /// </summary>
        /// <returns>Retorna o conjunto de dados da busca</returns>
        [AutoResult]
        public IList<ArquivoItem> Listar()
        {
            return _busArquivoItem.Listar();
        }

        /// <summary>
        /// Método utilizado para listar os itens de arquivo pelo id do arquivo
        /// </summary>
        [AutoResult]
        public IList<ArquivoItem> ListarPorArquivo(int idArquivoo)
        {
            return _busArquivoItem.ListarPorArquivo(idArquivoo);
        }

        /// <summary>
        /// This is the only member without [AutoResult], so its result and any exception reach the
        /// caller without the shared wrapping the other calls get.
        /// </summary>
        public IList<ArquivoItem> ListarAtivosPorTela(int idTela)
        {
            return _busArquivoItem.ListarAtivosPorTela(idTela);
        }
        #endregion
    }
}
