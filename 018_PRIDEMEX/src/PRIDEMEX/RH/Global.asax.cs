/*
 * Holds the application's lifecycle handlers, of which only Session_Start does any work. At the
 * start of each session it runs a probe read of parameters. If that read fails, it calls a routine
 * with the configured server and database names. Failures from that routine are logged to
 * App_Data\CustomError.log, and a local request with the access-denied message is sent to the
 * installation password page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Security.Principal;
using System.Web.SessionState;
using System.Configuration;

namespace PRIDEMEX.RH
{
    public class Global : System.Web.HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
        }

        protected void Session_Start(object sender, EventArgs e)
        {
            // The path comes from the physical application path, so it does not depend on the
            // PathErrorLog setting.
            PRIDEMEX.General.Error.ErrorTrap ET = new PRIDEMEX.General.Error.ErrorTrap(System.Web.HttpContext.Current.Request.PhysicalApplicationPath + "App_Data\\CustomError.log");

            try
            {
                try
                {
                    global::asp.Event.evePARAMETROS par = new global::asp.Event.evePARAMETROS();
                    // Any exception from this read triggers the check below and is not itself
                    // logged.
                    par.fDataReader("DATE");
                }
                catch (Exception)
                {
                    General.Library.UsuarioWeb.verificaUsuarioWeb(ConfigurationManager.AppSettings["SrvName"], ConfigurationManager.AppSettings["DbName"], null);
                }
            }
            catch (Exception err)
            {
                ET.ErrTrap(err, "Session_Start()");
                // Matched by exact message text; remote requests with the same error are only
                // logged.
                if (err.Message == "Acesso Negado ao criar PRIDEMEXWeb" && System.Web.HttpContext.Current.Request.IsLocal)
                {
                    Response.Redirect("~/SenhaInstalacao.aspx");
                }
            }
        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {
        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {
        }

        protected void Application_Error(object sender, EventArgs e)
        {
        }

        protected void Session_End(object sender, EventArgs e)
        {
        }

        protected void Application_End(object sender, EventArgs e)
        {
        }
    }
}
