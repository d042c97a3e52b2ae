/*
 * An application base that checks each new session and handles unhandled errors. A session goes to
 * an error page when the database or the system parameters fail their check. An unhandled error is
 * logged, cleared and then redirected to a not-found page or a general error page.
 */
using System;
using System.Web;
using Pridemex.Foundation.Core.Data;
using Pridemex.Foundation.Core.Log;
using Pridemex.NewFramework;


namespace Pridemex.Domain.Web
{
    public abstract class MainGlobal
        : HttpApplication
    {
        protected void SessionStart()
        {
            // The parameter check runs only when the database check passes.
            if (!DbConnectionHelper.Check(""))
            {
                Response.Redirect("~/Shared/Error/wfErrorDbAccess.aspx");
            }
            else if (!WebDomainHelper.IsParametroValido())
            {
                Response.Redirect("~/Shared/Error/wfErrorUnavailable.aspx");
            }
        }
        protected void ApplicationError()
        {
            System.Exception ex = Server.GetLastError();
            LogHelper.Log(ex);
            // Clearing before the redirect keeps ASP.NET's own error page from replacing it.
            Server.ClearError();
            // Only an HttpException carries a status code. Any other exception, or any status
            // other than 404, goes to the general page.
            HttpException httpException = ex.CastAs<HttpException>();
            if (httpException.IsNotNull())
            {
                int httpCode = httpException.GetHttpCode();
                const int pageNotFound = 404;
                if (httpCode == pageNotFound)
                {
                    Response.Redirect("~/Shared/Error/wfError404.aspx");
                    return;
                }
            }
            Response.Redirect("~/Shared/Error/wfError.aspx");
        }
    }
}
