using System.Collections.Generic;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="PTArquivo" />, cujos registros formam uma árvore por
    /// <c>IdPai</c>. <c>int Salvar(PTArquivo)</c> vem do <c>IRepository&lt;PTArquivo&gt;</c>.
    /// </summary>
    public interface IPTArquivoRepository : IRepository<PTArquivo>
    {
        /// <summary>
        /// Salva uma árvore inteira, pais antes dos filhos.
        /// </summary>
        void Salvar(IList<PTArquivo> list);
        IList<PTArquivo> ListarPorNome(string NomArquivo);
        IList<PTArquivo> ListarPorTela(int idTela);
        IList<PTArquivo> ListarEstruturaPorTela(int idTela);
        IList<PTArquivo> ListarArquivosSemDados();
        IList<PTArquivo> ListarArquivosSemTexto();
        IList<PTArquivo> ListarSimples(int idTela);
        IList<PTArquivo> ObterPorIdPai(int idPai);
    }
}
