using System.Collections.Generic;
using System.IO;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Facade para as entidades <see cref="Arquivo" /> e <see cref="ArquivoItem" />: documentos
    /// por tipo de arquivo e os itens (arquivos enviados) de cada documento.
    /// </summary>
    public interface IArquivoFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result>
    {
        void Salvar(Arquivo arquivo);
        Arquivo Obter(int id);
        void Excluir(int id);
        IList<Arquivo> ListarPorTipoArquivo(int idTipoArquivo);

        /// <summary>
        /// Inverte a exibição do <see cref="Arquivo" /> no site.
        /// </summary>
        void InverterExibicao(int id);

        /// <summary>
        /// Grava o conteúdo de <paramref name="stream" /> no caminho dado em
        /// <c>NomArquivoItem</c>, descarta o stream e salva o item só com o nome do arquivo.
        /// </summary>
        void SalvarItem(ArquivoItem arquivo, Stream stream);
        ArquivoItem ObterItem(int id);

        /// <summary>
        /// Exclui o item e o seu arquivo: <paramref name="caminhoArquivo" /> é a pasta, à qual se
        /// acrescenta o nome do arquivo do item.
        /// </summary>
        void ExcluirItem(int id, string caminhoArquivo);

        /// <summary>
        /// Lista os itens de arquivo (não os documentos).
        /// </summary>
        IList<ArquivoItem> Listar();
        IList<ArquivoItem> ListarPorArquivo(int idArquivoo);
        IList<ArquivoItem> ListarAtivosPorTela(int idTela);
    }
}
