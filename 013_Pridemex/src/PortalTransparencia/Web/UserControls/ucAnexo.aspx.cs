/*
 * Shows a popup grid of attachments of one type and lets the user download an attachment as a PDF
 * or open its URI in a new window. ExibirPopUp stores the type, adjusts the grid, shows the popup
 * and starts a grid search, which binds the Arquivos list. Grid commands read the row's Id and
 * branch on the command name.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Pridemex.PortalTransparencia.Entities;
using DevExpress.Web;
using Pridemex.PortalTransparencia.Core;
using Pridemex.PortalTransparencia.Web.Handlers;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.NewFramework.Web.Controls;
using Pridemex.Foundation.Web;
using Pridemex.NewFramework;

namespace Pridemex.PortalTransparencia.Web.UserControls
{
    public partial class ucAnexo : System.Web.UI.UserControl
    {
        [Persist]
        public EnumTipoAnexo Tipo { get; set; }

        [Persist]
        [CheckNull]
        public IList<Anexo> Arquivos { get; set; }

        public void ExibirPopUp(EnumTipoAnexo tipo)
        {
            Tipo = tipo;
            // The publication date column is shown only for the Licitacao type.
            grvAnexo.Columns["DataPublicacao"].Visible = tipo == EnumTipoAnexo.Licitacao;
            popAnexo.ShowOnPageLoad = true;
            // This triggers grvAnexo_DataSearch, which binds Arquivos as the grid's rows.
            grvAnexo.RaiseDataSearch();
        }

        private void Download(int id)
        {
            // The lookup uses Tipo as well as the id, so Tipo must still hold the type given to
            // ExibirPopUp.
            var anexo = ArquivoHelper.ObterAnexo(Tipo, id);
            // ".pdf" is always appended to the stored name.
            DownloadHandler.OpenFile(anexo.Arquivo, anexo.Nome + ".pdf");
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void grvAnexo_DataSearch(object sender, SearchEventArgs e)
        {
            e.DataSource = Arquivos;
        }

        protected void grvAnexo_DataCommand(object sender, DataCommandEventArgs e)
        {
            int ind = e.IndexOrLevel;
            var id = grvAnexo.GetField(ind, "Id").AsInt();
            // Command names other than DOWNLOAD and URI do nothing.
            switch (e.CommandName)
            {
                case "DOWNLOAD":
                    {
                        Download(id);
                    }
                    break;

                case "URI":
                    {
                        var uri = grvAnexo.GetField(ind, "URI").ToString();

                        // Encoding escapes quotes in the URI so it stays inside the JavaScript
                        // string literal.
                        string script = "<script>window.open('" + HttpUtility.JavaScriptStringEncode(uri) + "');</script>";

                        // The script already has its own script tags, so the last argument is
                        // false.
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "teste", script, false);
                    }
                    break;
            }
        }
    }
}
