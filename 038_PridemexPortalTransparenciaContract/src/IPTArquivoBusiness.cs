/*
 * Business contract for portal files kept as a tree: lookups by id and by parent, single and
 * whole-tree saves, moving files, deletion, listings by screen, name or filter, and two checks for
 * files that lack data or text.
 */
using System;
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Negócio da entidade <see cref="PTArquivo" />.
    /// </summary>
    public interface IPTArquivoBusiness : IBusiness, IResultBag<Result>
    {
        PTArquivo Obter(int id);
        IList<PTArquivo> ObterPorIdPai(int idPai);
        void Salvar(PTArquivo PTArquivo);

        /// <summary>
        /// Salva uma árvore inteira de arquivos.
        /// </summary>
        void Salvar(IList<PTArquivo> list);
        /// <summary>
        /// idDestino is the target and arquivos the files to move; this takes a concrete List, not
        /// IList.
        /// </summary>
        void Transferir(int idDestino, List<PTArquivo> arquivos);
        void Excluir(int id);
        IList<PTArquivo> Listar();
        /// <summary>
        /// Takes an EnumTela, while the repository's screen queries take an int idTela.
        /// </summary>
        IList<PTArquivo> ListarPorTela(EnumTela tela);
        IList<PTArquivo> ListarPorNome(string NomeArquivo);
        IList<PTArquivo> ListarEstruturaPorTela(EnumTela tela);
        int[] ListarIdPorFiltro(EnumTela tela, string filtro);
        /// <summary>
        /// Only this check takes a server path; the repository's ListarArquivosSemDados takes no
        /// arguments.
        /// </summary>
        void VerificarArquivosSemDados(String serverPath);
        void VerificarArquivosSemTexto();
    }
}
