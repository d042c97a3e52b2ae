using System;
using Pridemex.Foundation.Core;
using Pridemex.Domain.Identity;
using Pridemex.Foundation.Web;

namespace Pridemex.Domain.Web
{
	public class MainPage
        : BasePage, IUsuarioLogadoBag
	{
        /// <summary>
        /// Permission is checked before base init, so an unauthorized request redirects before the
        /// page sets itself up.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            CheckPermission();

            base.OnInit(e);
        }

        private void CheckPermission()
        {
            bool isAuthorizated = IsAuthorizated();
            if (!isAuthorizated)
            {
                Response.Redirect("~/Shared/Error/wfErrorUnauthorized.aspx");
            }
        }

        /// <summary>
        /// The overridable check runs only for Everyone and Authenticated pages, and only after
        /// the permit check passed. Admin, Root and Master pages rely on user type alone.
        /// </summary>
        private bool IsAuthorizated()
        {
            bool result = true;

            result = UsuarioLogado.HasAcessoPagina(this.Page);

            EnumPermitType permit = this.Page.GetPermitType();
            if (result &&
                (((permit == EnumPermitType.Everyone) || (permit == EnumPermitType.Authenticated))
                )
               )
            {
                result = (IsAuthorizated(UsuarioLogado));
            }

            return result;
        }

        /// <summary>
        /// Override to add page-specific rules. The default allows access.
        /// </summary>
        protected virtual bool IsAuthorizated(UsuarioLogado usuarioLogado)
        {
            return true;
        }

        public UsuarioLogado UsuarioLogado { get { return UsuarioLogadoHelper.UsuarioLogado; } }
    }
}
