/*
 * Keeps a page open only for an authenticated user who also has a session record. It also provides
 * reflection helpers that set properties, call methods and read properties by name through
 * Type.InvokeMember.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using PRIDEMEX.General.Error;
using classRHWEB.Funcoes;
using System.Reflection;

namespace PRIDEMEX.RH.asp
{
    public partial class CalculoPrevidenciario : System.Web.UI.Page
    {
        private ErrorTrap ET = new ErrorTrap(ConfigurationManager.AppSettings["PathErrorLog"].ToString());

        #region Page Load

        protected void Page_Load(object sender, EventArgs e)
        {

            dvMensagem.InnerText = "";

            global::asp.Event.eveCADUSUARIOS objUsuario = (global::asp.Event.eveCADUSUARIOS)Session["User"];
            // A missing forms login or a missing session user signs out, abandons the session and
            // redirects, which ends the response.
            if (!Page.User.Identity.IsAuthenticated || objUsuario == null)
            {
                System.Web.Security.FormsAuthentication.SignOut();
                this.Session.Abandon();
                Response.Redirect("~/Default.aspx", true);
            }
        }
        #endregion


        #region DotNet - Chamar Métodos e Propriedades

        protected void AdicionarParametroPropriedade(Type t, object classe, string nomePropriedade, object valorPropriedade)
        {
            // The single-value overloads wrap the value in a one-element array, so a null value is
            // passed as one null argument rather than as no arguments.
            AdicionarParametroPropriedade(t, classe, nomePropriedade, new object[] { valorPropriedade });
        }

        protected void AdicionarParametroPropriedade(Type t, object classe, string nomePropriedade, object[] valorPropriedades)
        {
            // Nothing is caught here, so an unknown name or mismatched arguments reach the caller
            // as the exception InvokeMember throws.
            t.InvokeMember(nomePropriedade, System.Reflection.BindingFlags.SetProperty, null, classe, valorPropriedades);
        }

        protected void ChamarMetodo(Type t, object classe, string nomeMetodo, object valorParametro)
        {
            ChamarMetodo(t, classe, nomeMetodo, new object[] { valorParametro });
        }

        protected void ChamarMetodo(Type t, object classe, string nomeMetodo, object[] valorParametros)
        {
            t.InvokeMember(nomeMetodo, System.Reflection.BindingFlags.InvokeMethod, null, classe, valorParametros);       
        }
      
        protected object GetMetodo(Type t, object classe, string nomeMetodo, object valorParametro)
        {
            return GetMetodo(t, classe, nomeMetodo, new object[] { valorParametro });
        }

        protected object GetMetodo(Type t, object classe, string nomeMetodo, object[] valorParametros)
        {
            // Differs from ChamarMetodo only by returning the invoked method's result.
            return t.InvokeMember(nomeMetodo, System.Reflection.BindingFlags.InvokeMethod, null, classe, valorParametros);  
        }

        protected object GetPropriedade(Type t, object classe, string nomePropriedade)
        {
            // Passes null as the argument list, so it suits properties that take no index
            // parameters.
            return t.InvokeMember(nomePropriedade, System.Reflection.BindingFlags.GetProperty, null, classe, null);
        }
        #endregion

        #region Events Handler

        protected void btnGerar_Click(object sender, ImageClickEventArgs e)
        {        
            try
            {        
                global::asp.Event.eveCADUSUARIOS objUsuario = (global::asp.Event.eveCADUSUARIOS)Session["User"];
            }
            catch (Exception)
            {        
            }
        }

        #endregion

    }
}
