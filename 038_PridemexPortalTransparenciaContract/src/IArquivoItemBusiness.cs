using System.Collections.Generic;
using System.IO;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Negócio da entidade <see cref="ArquivoItem" />.
    /// </summary>
    public interface IArquivoItemBusiness : IBusiness, IResultBag<Result>
    {
        ArquivoItem Obter(int id);
        void Excluir(int id);
        void Salvar(ArquivoItem arquivo);
        IList<ArquivoItem> Listar();
        IList<ArquivoItem> ListarPorArquivo(int idArquivo);
        IList<ArquivoItem> ListarAtivosPorTela(int idTela);

        /// <summary>
        /// Grava o conteúdo de <paramref name="stream" /> no caminho dado em
        /// <c>NomArquivoItem</c>, descarta o stream e salva o item só com o nome do arquivo.
        /// </summary>
        void SalvarItem(ArquivoItem arquivo, Stream stream);

        /// <summary>
        /// Exclui o item e o seu arquivo: <paramref name="caminhoArquivo" /> é a pasta, à qual se
        /// acrescenta o nome do arquivo do item.
        /// </summary>
        void ExcluirItem(int id, string caminhoArquivo);
    }
}
