/*
 * Connects the ASP.NET application and session events to startup code. Each session start runs
 * session setup, then the inherited SessionStart, then AtualizarVersao on the server facade.
 * Errors go to the inherited ApplicationError, and the remaining handlers are empty.
 */
using System;
using System.Web;
using Pridemex.Domain.Facade;
using Pridemex.Domain.Web;
using Pridemex.Foundation.Core.Util;
using Pridemex.NewFramework;
using Pridemex.PortalTransparencia.Contract;


namespace Pridemex.PortalTransparencia.Web
{
    public class Global : MainGlobal
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            // Set before Bootstrapper.Init, so both values are in place when WebDomainSetting.Init
            // runs.
            WebDomainSetting.Sistema = "PORT";
            WebDomainSetting.IsValidaParametro = true;
            Bootstrapper.Init();
        }

        protected void Session_Start(object sender, EventArgs e)
        {
            Bootstrapper.SessionInit();
            SessionStart();
            AtualizarVersao();
        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {
        }

        protected void Application_Error(object sender, EventArgs e)
        {
            ApplicationError();
        }

        protected void Session_End(object sender, EventArgs e)
        {
        }

        protected void Application_End(object sender, EventArgs e)
        {
        }

        private void AtualizarVersao()
        {
            IServidorFacade server = FacadeFactory.Current.GetServidor(); 
            server.AtualizarVersao();
        }
    }
}
