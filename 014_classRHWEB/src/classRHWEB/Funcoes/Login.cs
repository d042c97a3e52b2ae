/*
 * Password and session checks for the web login flow. The temporary-password overloads recompute
 * the expected value through Encrypt.EncryptSenhaProvisoria and compare it with the typed one. The
 * database-password overloads decode the stored value with Encrypt.DecryptSenhaBD before
 * comparing. The rest read or write HttpContext.Current session keys: bForcarAtualizacaoCadastro
 * holds an authenticated user on the registration page until RetirarTravaForcarCadastro clears it,
 * LoginMaster marks a master login, and User holds the logged-in eveCADUSUARIOS.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Web;

using classRHWEB.XML.XMLCommon;

using asp;
using asp.Event;
using asp.Table;

namespace classRHWEB.Funcoes
{
	public class Login
	{
        /// <summary>
        /// True only when both values are non-blank and equal after trimming, so two blank strings
        /// never match. A null argument throws on Trim.
        /// </summary>
        private static bool _ValidaSenhaUsuarioProvisoria(String senhaProvisoria, String senha)
        {
            if (senhaProvisoria.Trim().Equals(String.Empty))
            {
                return false;
            }
            if (senha.Trim().Equals(String.Empty))
            {
                return false;
            }
            if (senha.Trim().Equals(senhaProvisoria.Trim()))
            {
                return true;
            }
            return false;
        }

        public static bool ValidaSenhaUsuarioProvisoria(String senhaProvisoria, String codigo, String cpf, DateTime datanasc)
        {
            var senha = Encrypt.EncryptSenhaProvisoria(codigo, cpf, datanasc);
            return _ValidaSenhaUsuarioProvisoria(senhaProvisoria, senha);
        }

        public static bool ValidaSenhaUsuarioProvisoria(String senhaProvisoria, XMLRhWebUsuario usuario)
        {
            var senha = Encrypt.EncryptSenhaProvisoria(usuario);
            return _ValidaSenhaUsuarioProvisoria(senhaProvisoria, senha);
        }

        public static bool ValidaSenhaUsuarioProvisoria(String senhaProvisoria, clsCADUSUARIOS usuario)
        {
            var senha = Encrypt.EncryptSenhaProvisoria(usuario.pID_CODIGO.ToString(), usuario.pDC_CPF, usuario.pDT_DATANASC.Value);
            return _ValidaSenhaUsuarioProvisoria(senhaProvisoria, senha);
        }
        
        /// <summary>
        /// The stored value is decoded first. A blank decoded password or a blank typed password
        /// fails; otherwise the trimmed strings must match exactly.
        /// </summary>
        private static bool _ValidaSenhaDB(String senhaEncryptada, String senhaUsuario)
        {
            String decryptedPassword = Encrypt.DecryptSenhaBD(senhaEncryptada);
            if (decryptedPassword.Trim().Equals(String.Empty))
            {
                return false;
            }
            if (senhaUsuario.Trim().Equals(String.Empty))
            {
                return false;
            }
            if (decryptedPassword.Trim().Equals(senhaUsuario.Trim()))
            {
                return true;
            }
            return false;
        }

        public static bool ValidaSenhaDB(String senhaEncryptada, String senhaUsuario)
        {
            return _ValidaSenhaDB(senhaEncryptada, senhaUsuario);
        }

        public static bool ValidaSenhaDB(clsCADUSUARIOS usuario, String senhaEncryptada)
        {
            // The user's stored pDC_SENHA is the value that gets decoded, and senhaEncryptada is
            // what the decoded value is compared with.
            return _ValidaSenhaDB(usuario.pDC_SENHA.ToString(), senhaEncryptada);
        }

        public static void ForcarRedirectParaCadastro()
	    {
	        System.Web.HttpContext curContext = System.Web.HttpContext.Current;
	        try
	        {
	            // Redirects only authenticated users whose session flag is true and who are not
	            // already on the registration page, which prevents a redirect loop. Redirect with
	            // true ends the current response. Errors such as a missing session are swallowed,
	            // and the request continues.
	            if (curContext.User.Identity.IsAuthenticated && Convert.ToBoolean(curContext.Session["bForcarAtualizacaoCadastro"]))
	            {
	                if (!URL.ComparaURL(curContext.Request.Path, "/asp/cadastrousuario.aspx"))
	                {
	                    curContext.Response.Redirect("~/asp/cadastrousuario.aspx", true);
	                }
	            }
	        }
	        catch (Exception)
	        {
	        }
	    }

        public static void RetirarTravaForcarCadastro()
        {
            System.Web.HttpContext curContext = System.Web.HttpContext.Current;
            
            // Unauthenticated requests leave the flag untouched. Unlike the redirect check, any
            // error here reaches the caller.
            if (curContext.User.Identity.IsAuthenticated)
            {
                curContext.Session["bForcarAtualizacaoCadastro"] = false;
            }
        }

        public static bool IsUsuarioLogadoPrecisaAtualizarCadastro()
        {
            try
            {
                System.Web.HttpContext curContext = System.Web.HttpContext.Current;
                // An absent flag converts to false, and any exception, such as having no session,
                // also yields false.
                if (curContext.User.Identity.IsAuthenticated)
                {
                    return Convert.ToBoolean(curContext.Session["bForcarAtualizacaoCadastro"]);
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

	    public static bool IsUsuarioLogadoMaster()
        {
            System.Web.HttpContext curContext = System.Web.HttpContext.Current;
            // True only when LoginMaster is present and converts to true.
            return curContext.Session["LoginMaster"] != null && Convert.ToBoolean(curContext.Session["LoginMaster"]);
        }

        public static eveCADUSUARIOS RetornaUsuarioLogado()
        {
	        System.Web.HttpContext curContext = System.Web.HttpContext.Current;
	        // Returns the stored User cast to eveCADUSUARIOS, or null when none is stored. An
	        // object of another type makes the cast throw.
	        return curContext.Session["User"] != null ? ((eveCADUSUARIOS)curContext.Session["User"]) : null;
	    }
	}
}
