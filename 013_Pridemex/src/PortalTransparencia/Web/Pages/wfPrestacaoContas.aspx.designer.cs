namespace Pridemex.PortalTransparencia.Web.Pages {
    
    
    public partial class wfPrestacaoContas {
        
        /// <summary>
        /// uppPrestacaoContas control.
        /// </summary>
        /// <remarks>
        /// Campo gerado automaticamente.
        /// Para modificar, mova a declaração do campos do arquivo do designer para um arquivo code-behind.
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel uppPrestacaoContas;
        
        /// <summary>
        /// rpnGrid control.
        /// </summary>
        /// <remarks>
        /// Campo gerado automaticamente.
        /// Para modificar, mova a declaração do campos do arquivo do designer para um arquivo code-behind.
        /// </remarks>
        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnGrid;
        
        /// <summary>
        /// grvPrestacaoContas control.
        /// </summary>
        /// <remarks>
        /// Campo gerado automaticamente.
        /// Para modificar, mova a declaração do campos do arquivo do designer para um arquivo code-behind.
        /// </remarks>
        protected global::Pridemex.NewFramework.Web.Controls.GridView grvPrestacaoContas;
        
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
