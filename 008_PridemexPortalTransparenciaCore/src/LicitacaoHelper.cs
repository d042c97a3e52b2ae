using System.Collections.Generic;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.NewFramework;

namespace Pridemex.PortalTransparencia.Core
{
    public static class LicitacaoHelper
    {
        /// <summary>
        /// Values are trimmed first, so whitespace-only input counts as "" and maps to EmAberto.
        /// Null skips the trim, matches no case and maps to EmAndamento, as does any unlisted
        /// code.
        /// </summary>
        public static EnumStatusLicitacao PadronizarStatusLicitacao(string flStatus)
        {
            if (!string.IsNullOrEmpty(flStatus))
                flStatus = flStatus.Trim();

            switch (flStatus)
            {
                case "":
                    return EnumStatusLicitacao.EmAberto;
                case "F":
                case "K":
                    return EnumStatusLicitacao.Encerrada;
                case "J":
                case "P":
                    return EnumStatusLicitacao.Revogada;
                default:
                    return EnumStatusLicitacao.EmAndamento;
            }
        }

        public static IList<int> ListarExercicios()
        {
            var repository = IoC.TryResolve<ILicitacaoRepository>();
            return repository.ListarExercicios();
        }

        public static IList<FornecedorCompras> ListarVencedores(int ano, int numero, string modalidade)
        {
            var repository = IoC.TryResolve<ILicitacaoRepository>();
            return repository.ListarVencedores(ano, numero, modalidade);
        }
    }
}
