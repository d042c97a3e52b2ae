/*
 * On the first request, fetches the configuration through the configuration facade, passes the
 * facade's result to ExibeMensagem, and turns the configuration's legislation description into
 * HTML stored in ComplementoPagina. Postbacks skip all of this loading.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using DevExpress.Web.ASPxTreeList;
using Pridemex.PortalTransparencia.Report;
using Pridemex.Foundation.Web;
using Pridemex.Foundation.Core.Aspect;
using DevExpress.Web;
using System.Web.UI.HtmlControls;
using Pridemex.Foundation.Identity;
using Pridemex.PortalTransparencia.Core;

namespace Pridemex.PortalTransparencia.Web.Pages
{
	public partial class wfLegislacao : BasePage
	{
        [Persist]
        [CheckNull]
        private Configuracao config { get; set; }

        [Persist]
        [CheckNull]
        public string ComplementoPagina { get; set; }

		protected void Page_Load(object sender, EventArgs e)
		{
            if (!IsPostBack)
            {
                IConfiguracaoFacade facade = FacadeFactory.Current.GetConfiguracao();

                config = facade.Obter();
                ExibeMensagem(facade.Resultado);

                // DescricaoLegislacao is the only field that differs from the presentation page;
                // it is converted by StringHelper.ConvertToHtml before display.
                ComplementoPagina = PortalTransparencia.Core.StringHelper.ConvertToHtml(config.DescricaoLegislacao);
            }
		}
	}
}
