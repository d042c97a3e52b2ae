/*
 * Domain helpers for the web layer that build the navigation menu, fill the route table and decide
 * access. The menu and its routed URLs come from the logged-in user's screens, arranged as a tree
 * by IdPai. Page access combines a page's PermitAttribute with the user's type or screens. A
 * parameter check result is kept in global state once it is true.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Routing;
using System.Web.UI;
using Pridemex.Domain.Entities;
using Pridemex.Domain.Core;
using Pridemex.Foundation.Core;
using Pridemex.Domain.Identity;
using Pridemex.NewFramework;
using Pridemex.Domain.Facade;
using DevExpress.Web.ASPxMenu;
using Pridemex.Domain.Security;

namespace Pridemex.Domain.Web
{
    public static class WebDomainHelper
    {
        public static MenuItemCollection GetMenu()
        {
            var result = new MenuItemCollection();
            IList<Tela> menus = UsuarioLogadoHelper.UsuarioLogado.Menus;
            result.AddMenu(menus);

            return result;
        }
        private static void AddMenu(this MenuItemCollection menu, IEnumerable<Tela> telas, int? idPai = null)
        {
            // Called first with idPai null for top-level screens, then once for each added
            // screen's Id, with siblings ordered by Ordem.
            IEnumerable<Tela> rootTelas = telas.Where(x => x.IdPai == idPai).OrderBy(x => x.Ordem);

            foreach (Tela tela in rootTelas)
            {
                var menuItem = new MenuItem();
                menuItem.Name = tela.Nome;
                menuItem.Text = tela.Titulo;
                menuItem.ToolTip = tela.Descricao;
                menuItem.NavigateUrl = tela.GetNavigateUrl();
                // A screen is added only if it has a path or some descendant does. For example, a
                // folder whose single child has an empty Caminho and no children of its own is
                // dropped.
                if (tela.IsMenuValid(telas))
                {
                    menuItem.Items.AddMenu(telas, tela.Id);
                    menu.Add(menuItem);
                }
            }
        }
       
        private static bool IsMenuValid(this Tela e, IEnumerable<Tela> telas)
        {
            // Recurses through children and rescans the whole list at each level.
            return e.Caminho.IsNotEmpty() || telas.Any(x => (x.IdPai == e.Id) && x.IsMenuValid(telas));
        }
        
        public static string GetNavigateUrl(this Tela e)
        {
            // With routing on, the URL is "~/" plus the route URL. With routing off, it is the
            // stored path.
            string url = WebDomainSetting.HabilitaRoteamento ? "~/{0}".Format(TelaHelper.GetRouteUrl(e)) : e.Caminho;
            // A screen without a path gets an empty URL in both cases.
            return e.Caminho.IsNotEmpty() ? url : "";
        }

        private static readonly object ConfigureLock = new object();

        public static void Configure(this RouteCollection routes)
        {
            // The lock, together with the emptiness test, lets only the first caller fill the
            // table. If no ITelaFacade is registered, the table stays empty and a later call tries
            // again.
            lock (ConfigureLock)
            if (!routes.HasItems())
            {
                ITelaFacade telaFacade = IoC.TryResolve<ITelaFacade>();
                if (telaFacade.IsNotNull())
                {
                    IList<Tela> telas = telaFacade.ListarRoteamento();
                    foreach (Tela tela in telas)
                    {
                        string name = TelaHelper.GetRouteName(tela);
                        string url = TelaHelper.GetRouteUrl(tela);
                        // Passing true makes routing also check URL authorization against the
                        // physical page.
                        routes.MapPageRoute(name, url, tela.Caminho, true);
                    }
                }
            }
        }

        /// <summary>
        /// Pages without a PermitAttribute, including an inherited one, count as Everyone.
        /// </summary>
        public static EnumPermitType GetPermitType(this Page page)
        {
            var result = EnumPermitType.Everyone;
            var attribute = page.GetAttribute<PermitAttribute>(true);
            if (attribute.IsNotNull())
            {
                result = attribute.Type;
            }

            return result;
        }

        /// <summary>
        /// Everyone and any unlisted type allow access. Authenticated checks the user's screens by
        /// app-relative path. Master accepts either Root or Admin.
        /// </summary>
        public static bool HasAcessoPagina(this UsuarioLogado e, Page page)
        {
            bool result = true;
            EnumPermitType type = page.GetPermitType();
            switch (type)
            {
                case EnumPermitType.Authenticated:
                    result = e.HasAcessoTela(page.AppRelativeVirtualPath);
                    break;
                case EnumPermitType.Admin:
                    result = e.Tipo.HasEnum(EnumUserType.Admin);
                    break;
                case EnumPermitType.Root:
                    result = e.Tipo.HasEnum(EnumUserType.Root);
                    break;
                case EnumPermitType.Master:
                    result = e.Tipo.HasEnum(EnumUserType.Root, EnumUserType.Admin);
                    break;
            }

            return result;
        }

        public static bool IsParametroValido()
        {
            const string key = "IsParametroValido";
            // Only a true result is stored. A false one is recomputed on every call, so validity
            // gained later is picked up.
            bool isValidaParametro = GlobalHelper.GetOrDefault<bool>(key);
            if (!isValidaParametro)
            {
                // When the setting turns validation off, the result is true without calling the
                // parameter helper.
                isValidaParametro = !WebDomainSetting.IsValidaParametro ||
                                     PridemexParamHelper.IsSistemaValido(WebDomainSetting.SistemaParametro, true);
                GlobalHelper.TrySetValue(key, isValidaParametro);
            }

            return isValidaParametro;
        }
    }
}
