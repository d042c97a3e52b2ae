/*
 * Code-behind for a page that loads Telas from TelaHelper.ListarMenuConsultas on its first request
 * and exposes the list as a public property.
 */
using System;
using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Web;
using Pridemex.PortalTransparencia.Core;

namespace Pridemex.Domain.WebApp
{
    public partial class Dashboard : BasePage
    {
        [CheckNull]
        public IList<Tela> Telas { get; set; }

        #region Eventos

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip the reload, so Telas is filled only on the initial request.
            if (!Page.IsPostBack)
            {
                Telas = TelaHelper.ListarMenuConsultas();
            }
        }

        #endregion
    }
}
