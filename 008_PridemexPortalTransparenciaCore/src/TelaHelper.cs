/*
 * Builds the consultation menu from the system's screens, keeping those from the screen named
 * "Consultas" onward that the logged-in user's type may see, sorted by parent id and then order.
 */
using System.Collections.Generic;
using System.Linq;

using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Domain.Identity;
using Pridemex.NewFramework;

namespace Pridemex.PortalTransparencia.Core
{
    public static class TelaHelper
    {
        public static IList<Tela> ListarMenuConsultas()
        {
            var business = IoC.TryResolve<ITelaBusiness>();
            var telas = business.ListarPorSistema();

            var nomeMenuConsultas = "Consultas";

            var menusConsultas = new List<Tela>();
            // Once set, this stays true, so every later screen in the order ListarPorSistema
            // returns is a candidate; if no screen is named "Consultas", the result is empty.
            var passouTelaPai = false;
            var usuarioLogado = UsuarioLogadoHelper.UsuarioLogado;
            foreach (var tela in telas)
            {
                if (tela.Nome == nomeMenuConsultas)
                    passouTelaPai = true;

                if (passouTelaPai)
                {
                    if (usuarioLogado.Tipo == EnumUserType.Admin && (tela.ExibicaoAtual == EnumTipoAcesso.Todos || tela.ExibicaoAtual == EnumTipoAcesso.Admin || tela.ExibicaoAtual == EnumTipoAcesso.Autenticado))
                    {
                        menusConsultas.Add(tela);
                    }
                    else if (usuarioLogado.Tipo == EnumUserType.Authenticated && (tela.ExibicaoAtual == EnumTipoAcesso.Todos || tela.ExibicaoAtual == EnumTipoAcesso.Autenticado))
                    {
                        menusConsultas.Add(tela);
                    }
                    else if (usuarioLogado.Tipo == EnumUserType.Root && (tela.ExibicaoAtual == EnumTipoAcesso.Todos || tela.ExibicaoAtual == EnumTipoAcesso.Autenticado))
                    {
                        menusConsultas.Add(tela);
                    }
                    else if (tela.ExibicaoAtual == EnumTipoAcesso.Todos)
                    {
                        menusConsultas.Add(tela);
                    }
                }
            }

            var menuConsultas = menusConsultas.OrderBy(x => x.IdPai).ThenBy(x => x.Ordem).ToList();

            return menuConsultas;
        }
    }
}
