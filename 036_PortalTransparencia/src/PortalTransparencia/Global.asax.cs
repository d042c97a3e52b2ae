namespace PortalTransparencia
{
    using System;

    /// <summary>
    /// Application and session lifecycle hooks for the portal; every handler here has an empty
    /// body.
    /// </summary>
    public class Global : System.Web.HttpApplication
    {
        void Application_Start(object sender, EventArgs e)
        {
            // Código que é executado na inicialização do aplicativo
        }

        void Application_End(object sender, EventArgs e)
        {
            //  Código que é executado quando o aplicativo é encerrado

        }

        void Application_Error(object sender, EventArgs e)
        {
            // Código que é executado quando ocorre um erro sem tratamento

        }

        void Session_Start(object sender, EventArgs e)
        {
            // Código que é executado quando uma nova sessão é iniciada

        }

        /// <summary>
        /// Only raised with InProc session state, so cleanup placed here would not run with
        /// StateServer or SQLServer.
        /// </summary>
        void Session_End(object sender, EventArgs e)
        {
            // Código que é executado quando uma sessão é encerrada. 
            // Observação: O evento Session_End é disparado apenas quando o 
            // modo sessionstate está definido como InProc no arquivo Web.config.
            // Se o modo de sessão estiver definido como StateServer 
            // ou SQLServer, o evento não será levantado.

        }

    }
}
