/*
 * Builds a collapsible side bar by filling a placeholder with section controls on every load. The
 * sections are a Favoritos list of hyperlinks made from the user's stored shortcuts, and a Usuário
 * panel with login name, last login time and an optional photo. Both sections are skipped when
 * clsPRIDEMEXGeral.DADOS_USUARIO is null. The photo bytes are written to a GIF under the
 * param/temp folder, named after the current thread identity, and the panel's HTML points an img
 * tag at that same file name. SetarEstado switches between two markup elements by toggling their
 * CSS display, and every load starts the bar collapsed.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DevExpress.Web.ASPxEditors;
using System.Threading;
using System.Security.Principal;
using System.Drawing;
using Pridemex.Usuario.Integracao;
using Pridemex.Usuario.Integracao.UserService;
using System.IO;
using Pridemex.Framework.UI;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxTabControl;
using Pridemex.Framework;

namespace Pridemex.Framework.UI
{
    public class BarraLateral : System.Web.UI.UserControl
    {
        /// <summary>
        /// Holds every section control; AdicionarItens appends further controls in the order it is
        /// called.
        /// </summary>
        protected PlaceHolder ph = new PlaceHolder();

        protected override void OnLoad(EventArgs e)
        {
            // This runs on every load, so a state the host sets before OnLoad is overwritten; to
            // show the bar open, call SetarEstado after this point.
            SetarEstado(BarraLateralEstado.Fechada);

            // The sections are dynamic controls, so they are added again on every request,
            // postbacks included.
            adicionarControleAtalho();
            adicionarControleUsuario();    
            
            
            base.OnLoad(e);
        }

        /// <summary>
        /// Adds a text section titled "Ajuda" with fixed text and the help icon taken from the
        /// system URL.
        /// </summary>
        protected void adicionarControleAjuda()
        {
            string paginaSistema = Request.FilePath;
            string iconeAjuda = PageMain.urlSistema + "/UI/img/ico-ajuda1.png";

            ph.Controls.Add(new BarraLateralSecaoTexto()
            {
                Titulo = "Ajuda",
                Texto = ".............",
                Icone = iconeAjuda
            });
        }

        /// <summary>
        /// Turns each stored shortcut of the logged-in user into a hyperlink, using the shortcut id
        /// in the control ID so sibling links get distinct IDs.
        /// </summary>
        protected void adicionarControleAtalho()
        {           
            string iconeAtalho = PageMain.urlSistema + "/UI/img/ico-atalhos.png";
            List<HyperLink> Items = new List<HyperLink>();

            if (clsPRIDEMEXGeral.DADOS_USUARIO != null)
            {
                List<UsuarioAtalho> listaItens =  new clsGeralIntegracaoUsuario().PesquisarAtalhoPorUsuario(clsPRIDEMEXGeral.DADOS_USUARIO.id_Usuario);
                if (listaItens != null)
                {
                    for (Int32 i = 0; i < listaItens.Count; i++)
                    {
                        HyperLink itemTag = new HyperLink()
                        {
                            ID = "hyp" + listaItens[i].id_UsuarioAtalho.ToString(),
                            NavigateUrl = PageMain.urlSistema + listaItens[i].tela.nm_Form.ToString().Substring(1),
                            Text = listaItens[i].tela.ds_Tela.ToString(),
                            ToolTip = listaItens[i].tela.ds_Tela.ToString()
                        };                       

                        Items.Add(itemTag);
                    }
                }

                // The section is added only when at least one link was built, so a null or empty
                // shortcut list shows nothing.
                if(Items.Count > 0 )
                ph.Controls.Add(new BarraLateralSecaoLinksAtalho()
                {
                    Titulo = "Favoritos",
                    Links = Items,
                    Icone = iconeAtalho
                });
            }            
        }

        protected void adicionarControleUsuario()
        {
            string iconeUser = PageMain.urlSistema + "/UI/img/ico-usuarios.png";

            string caminhoCompletoUserFoto = String.Empty;

            if (clsPRIDEMEXGeral.DADOS_USUARIO != null)           
            {
                caminhoCompletoUserFoto = PageMain.urlSistema + "/param/temp/";

                // The text is raw HTML: br tags separate the upper-cased login from the last login
                // time and add spacing below it.
                StringBuilder texto = new StringBuilder();
                texto.AppendLine("<br/>");
                texto.AppendLine("Login: " + clsPRIDEMEXGeral.DADOS_USUARIO.nm_Usuario.ToString().ToUpper());
                texto.AppendLine("<br/>");
                texto.AppendLine("<br/>");
                texto.AppendLine("Último Login: ");
                texto.AppendLine("<br/>");
                // When no last login is stored, the current server time is shown instead; both use
                // the dd/MM/yyyy HH:mm:ss format.
                texto.AppendLine((clsPRIDEMEXGeral.DADOS_USUARIO.dt_UltimoLogin != null ? clsPRIDEMEXGeral.DADOS_USUARIO.dt_UltimoLogin.Value.ToString("dd/MM/yyyy HH:mm:ss") : DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss")));
                texto.AppendLine("<br/>");
                texto.AppendLine("<br/>");
                texto.AppendLine("<br/>");

                if (clsPRIDEMEXGeral.DADOS_USUARIO.im_Usuario != null)
                {
                    // The file is written before the img tag is emitted, and the tag's src must
                    // match the path MontarFotoUsuario writes: both use the param/temp folder and
                    // the identity name plus ".gif".
                    MontarFotoUsuario(clsPRIDEMEXGeral.DADOS_USUARIO.im_Usuario);                
                    texto.AppendLine("<img src=" + caminhoCompletoUserFoto + Thread.CurrentPrincipal.Identity.Name + ".gif width='100%' />");
                }

                ph.Controls.Add(new BarraLateralSecaoTexto()
                {
                    Titulo = "Usuário",
                    Texto = texto.ToString(),
                    Icone = iconeUser                
                });

            }
        }


        /// <summary>
        /// Decodes the bytes with System.Drawing and saves the image at the mapped physical
        /// param/temp path for the current identity, so a later call for the same identity writes
        /// to the same file; null input writes nothing.
        /// </summary>
        private void MontarFotoUsuario(byte[] byteArrayIn)
        {
            System.Drawing.Image img;

            String destino = Server.MapPath("~/param/temp") + @"/" + Thread.CurrentPrincipal.Identity.Name + ".gif";

            if (byteArrayIn != null)
            {
                using (MemoryStream ms = new MemoryStream(byteArrayIn))
                {
                    img = System.Drawing.Image.FromStream(ms);
                    img.Save(destino);
                }
            }

        }


        public void AdicionarItens(Control c)
        {
            ph.Controls.Add(c);
        }

        /// <summary>
        /// Expects the markup to contain HtmlGenericControl elements with IDs lat_completa and
        /// lat_resumo. Aberta shows the full panel and hides the summary, and any other value does
        /// the reverse.
        /// </summary>
        public void SetarEstado(BarraLateralEstado estado)
        {
            HtmlGenericControl lat_completa = ((HtmlGenericControl)this.FindControl("lat_completa"));
            HtmlGenericControl lat_resumo = ((HtmlGenericControl)this.FindControl("lat_resumo"));

            if (estado == BarraLateralEstado.Aberta)
            {
                lat_completa.Style["display"] = "";
                lat_resumo.Style["display"] = "none";
            }
            else
            {
                lat_completa.Style["display"] = "none";
                lat_resumo.Style["display"] = "";
            }
        }
    }



    public enum BarraLateralEstado
    {
        Aberta,
        Fechada
    }
}
