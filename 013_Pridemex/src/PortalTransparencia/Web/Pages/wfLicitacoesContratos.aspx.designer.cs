namespace Pridemex.PortalTransparencia.Web.Pages {
    
    
    public partial class wfLicitacoesContratos {
        
        /// <summary>
        /// uppLicitacoesContratos control.
        /// </summary>
        /// <remarks>
        /// Campo gerado automaticamente.
        /// Para modificar, mova a declaração do campos do arquivo do designer para um arquivo code-behind.
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel uppLicitacoesContratos;
        
        /// <summary>
        /// rpnGrid control.
        /// </summary>
        /// <remarks>
        /// Campo gerado automaticamente.
        /// Para modificar, mova a declaração do campos do arquivo do designer para um arquivo code-behind.
        /// </remarks>
        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnGrid;
        
        /// <summary>
        /// grvLicitacoesContratos control.
        /// </summary>
        /// <remarks>
        /// Campo gerado automaticamente.
        /// Para modificar, mova a declaração do campos do arquivo do designer para um arquivo code-behind.
        /// </remarks>
        protected global::Pridemex.NewFramework.Web.Controls.GridView grvLicitacoesContratos;
        
        /// <summary>
        /// ldpLoading control.
        /// </summary>
        /// <remarks>
        /// Campo gerado automaticamente.
        /// Para modificar, mova a declaração do campos do arquivo do designer para um arquivo code-behind.
        /// </remarks>
        protected global::Pridemex.NewFramework.Web.Controls.LoadingProgress ldpLoading;
    }
}
