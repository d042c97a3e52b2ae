using System.Collections.Generic;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Facade para a entidade <see cref="PTArquivo" /> (arquivos publicados no portal, em árvore
    /// por tela).
    /// </summary>
    public interface IPTArquivoFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result>
    {
        /// <summary>
        /// Salva uma árvore inteira de arquivos.
        /// </summary>
        void Salvar(IList<PTArquivo> list);
        PTArquivo Obter(int id);
        IList<PTArquivo> Listar();
        IList<PTArquivo> ListarPorTela(EnumTela tela);
        IList<PTArquivo> ListarPorNome(string NomeArquivo);
        int[] ListarIdPorFiltro(EnumTela tela, string filtro);

        /// <summary>
        /// Somente os nós de estrutura (sem dados) da tela.
        /// </summary>
        IList<PTArquivo> ListarEstruturaPorTela(EnumTela tela);
        void VerificarArquivosSemDados(string serverPath);
        void VerificarArquivosSemTexto();
        void Transferir(int idDestino, List<PTArquivo> arquivos);
        void Excluir(int id);
    }
}
