namespace Pridemex.Domain.WebApp.Shared.Config {
    
    
    public partial class wfEmailConfiguraion {
        
        /// <summary>
        /// uppEmailConfig control.
        /// </summary>
        /// <remarks>
        /// Campo gerado automaticamente.
        /// Para modificar, mova a declaração do campos do arquivo do designer para um arquivo code-behind.
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel uppEmailConfig;
        
        /// <summary>
        /// rpnEmailConfig control.
        /// </summary>
        /// <remarks>
        /// Campo gerado automaticamente.
        /// Para modificar, mova a declaração do campos do arquivo do designer para um arquivo code-behind.
        /// </remarks>
        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnEmailConfig;
        
        /// <summary>
        /// txtServidor control.
        /// </summary>
        /// <remarks>
        /// Campo gerado automaticamente.
        /// Para modificar, mova a declaração do campos do arquivo do designer para um arquivo code-behind.
        /// </remarks>
        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtServidor;
        
        /// <summary>
        /// txtPorta control.
        /// </summary>
        /// <remarks>
        /// Campo gerado automaticamente.
        /// Para modificar, mova a declaração do campos do arquivo do designer para um arquivo code-behind.
        /// </remarks>
        protected global::Pridemex.NewFramework.Web.Controls.SpinEdit txtPorta;
        
        /// <summary>
        /// txtUsuario control.
        /// </summary>
        /// <remarks>
        /// Campo gerado automaticamente.
        /// Para modificar, mova a declaração do campos do arquivo do designer para um arquivo code-behind.
        /// </remarks>
        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtUsuario;
        
        /// <summary>
        /// txtSenha control.
        /// </summary>
        /// <remarks>
        /// Campo gerado automaticamente.
        /// Para modificar, mova a declaração do campos do arquivo do designer para um arquivo code-behind.
        /// </remarks>
        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtSenha;
        
        /// <summary>
        /// btnSalvar control.
        /// </summary>
        /// <remarks>
        /// Campo gerado automaticamente.
        /// Para modificar, mova a declaração do campos do arquivo do designer para um arquivo code-behind.
        /// </remarks>
        protected global::Pridemex.NewFramework.Web.Controls.Button btnSalvar;
        
        /// <summary>
        /// btnCancelar control.
        /// </summary>
        /// <remarks>
        /// Campo gerado automaticamente.
        /// Para modificar, mova a declaração do campos do arquivo do designer para um arquivo code-behind.
        /// </remarks>
        protected global::Pridemex.NewFramework.Web.Controls.Button btnCancelar;
    }
}
