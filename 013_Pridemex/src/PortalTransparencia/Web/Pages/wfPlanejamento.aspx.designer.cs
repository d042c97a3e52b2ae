namespace Pridemex.PortalTransparencia.Web.Pages {
    
    
    public partial class wfPlanejamento {
        
        /// <summary>
        /// uppPlanejamento control.
        /// </summary>
        /// <remarks>
        /// Campo gerado automaticamente.
        /// Para modificar, mova a declaração do campos do arquivo do designer para um arquivo code-behind.
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel uppPlanejamento;
        
        /// <summary>
        /// ASPxRoundPanel1 control.
        /// </summary>
        /// <remarks>
        /// Campo gerado automaticamente.
        /// Para modificar, mova a declaração do campos do arquivo do designer para um arquivo code-behind.
        /// </remarks>
        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel ASPxRoundPanel1;
        
        /// <summary>
        /// grvPlanejamento control.
        /// </summary>
        /// <remarks>
        /// Campo gerado automaticamente.
        /// Para modificar, mova a declaração do campos do arquivo do designer para um arquivo code-behind.
        /// </remarks>
        protected global::Pridemex.NewFramework.Web.Controls.GridView grvPlanejamento;
        
        /// <summary>
        /// LoadingProgress1 control.
        /// </summary>
        /// <remarks>
        /// Campo gerado automaticamente.
        /// Para modificar, mova a declaração do campos do arquivo do designer para um arquivo code-behind.
        /// </remarks>
        protected global::Pridemex.NewFramework.Web.Controls.LoadingProgress LoadingProgress1;
    }
}
