/*
 * Lets the user pick a user and a date range and download an audit report as a PDF. On the first
 * request, the user combo is bound and the range defaults to the current month. The combo gets its
 * items from cbxUsuario_DataSearch. The search button builds report arguments from the controls
 * and asks the report service for a stream. It shows the service's result message, then either
 * warns that nothing was found or sends the bytes as a download. The clear button rebinds the
 * combo and empties every field.
 */
using System;
using System.Web.UI.WebControls;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;
using Pridemex.NewFramework.Web;
using Pridemex.Domain.Facade;
using Pridemex.Domain.Web;
using Pridemex.PortalTransparencia.Report;
using System.Data;
using Pridemex.PortalTransparencia.Report.ReportSet;
using Pridemex.PortalTransparencia.Web.Handlers;
using System.IO;
using System.Xml.XPath;
using Pridemex.Foundation.Core;
using Pridemex.Domain.Entities;


namespace Pridemex.PortalTransparencia.Web.Pages
{
    [Permit]
    public partial class wfAuditoria : MainPage
    {

        private void CarregarDados()
        {
            cbxUsuario.DataBind();

            DateTime dataAtual = DateTime.Now;

            detInicial.Value = new DateTime(dataAtual.Year, dataAtual.Month, 1);
            detFinal.Value = dataAtual.GetLastDayOfMonth();


        }

        private void Limpar()
        {
            cbxUsuario.DataBind();
            // The combo is rebound first, then its selection is cleared.
            cbxUsuario.SelectedValue = null;
            detInicial.Value = null;
            detFinal.Value = null;
        }

        private void Imprimir()
        {
            AuditoriaReportArgs args = new AuditoriaReportArgs();
            // The combo's display text, not its value, goes to the report and later into the
            // download file name.
            args.NomUsuario = cbxUsuario.SelectedText;                        

            args.DataInicial = detInicial.Value.AsDateTime();
            args.DataFinal = detFinal.Value.AsDateTime();

            //This is our service
            IAuditoriaReportSet service = FacadeFactory.Current.GetAuditoriaRelatorio();

            //Creates the report and returns the stream
            Stream stream = service.ObterRelatorioAuditoria(args);

            //Shows the message
            ExibeMensagem(service.Resultado, false);
            // A null stream counts as "no records", and that alert appears after the service's own
            // message.
            if (stream == null)
            {
                ExibeMensagem(EnumTipoResultado.Alerta, "Nenhum registro encontrado.");
            }
            else if (service.Resultado.IsSucesso)
            {
                //Downloads the file
                DownloadHandler.OpenFile(stream.GetBytes(), "Auditoria_" + args.NomUsuario + ".pdf");
            }

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                CarregarDados();
            }
        }

        protected void btnPesquisar_Click(object sender, EventArgs e)
        {
            Imprimir();
        }


        protected void cbxUsuario_DataSearch(object sender, SearchEventArgs e)
        {
            // The combo's items are whatever the user facade's Listar returns.
            var facade = DomainFactory.Current.GetUsuario();
            e.DataSource = facade.Listar();
        }

        protected void btnLimpar_Click(object sender, EventArgs e)
        {
            Limpar();
        }

    }
}
