/*
 * Derives routing data for Tela screens: a URL built from the names of the screen and its
 * ancestors, a route name taken from that URL, and the effective access level.
 */
using Pridemex.Domain.Entities;
using Pridemex.NewFramework;

namespace Pridemex.Domain.Core
{
    public static class TelaHelper
    {
        public static string GetRouteName(this Tela e)
        {
            return e.GetRouteUrl().RemoveSpecialCharacters();
        }

        public static string GetRouteUrl(this Tela e)
        {
            var routeUrl = e.Nome.RemoveAcents().RemoveSpaces();
            if (e.Pai.IsNotNull() && e.Pai.Nome.IsNotEmpty())
            {
                var paiRoute = e.Pai.GetRouteUrl();
                // Recurses up the Pai chain after stripping accents and spaces, so parent
                // Cadastros with child Banco gives Cadastros/Banco.
                routeUrl = $"{paiRoute}/{routeUrl}";
            }

            return routeUrl;
        }
        
        public static EnumTipoAcesso GetExibicao(this Tela e)
        {
            var exibicao = e.Exibicao;
            // Takes whichever of ExibicaoAtual and Exibicao is greater.
            if (e.ExibicaoAtual > e.Exibicao)
            {
                exibicao = e.ExibicaoAtual;
            }

            return exibicao;
        }
    }
}
