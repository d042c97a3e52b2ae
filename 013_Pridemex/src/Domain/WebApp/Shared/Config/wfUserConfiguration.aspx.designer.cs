namespace Pridemex.Domain.WebApp.Shared.Config {
    
    
    public partial class wfUserConfiguration {
        
        /// <summary>
        /// Control uppUserConfig.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel uppUserConfig;
        
        /// <summary>
        /// Control rpnUserConfig.
        /// </summary>
        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnUserConfig;
        
        /// <summary>
        /// Control ckbLoginEmail.
        /// </summary>
        protected global::Pridemex.NewFramework.Web.Controls.CheckBox ckbLoginEmail;
        
        /// <summary>
        /// Control ckbRequerEmail.
        /// </summary>
        protected global::Pridemex.NewFramework.Web.Controls.CheckBox ckbRequerEmail;
        
        /// <summary>
        /// Control ckbCadastroAdmin.
        /// </summary>
        protected global::Pridemex.NewFramework.Web.Controls.CheckBox ckbCadastroAdmin;
        
        /// <summary>
        /// Control ckbPerguntaResposta.
        /// </summary>
        protected global::Pridemex.NewFramework.Web.Controls.CheckBox ckbPerguntaResposta;
        
        /// <summary>
        /// Control ckbUsuarioCustomizado.
        /// </summary>
        protected global::Pridemex.NewFramework.Web.Controls.CheckBox ckbUsuarioCustomizado;
        
        /// <summary>
        /// Control rpnBloqueio.
        /// </summary>
        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnBloqueio;
        
        /// <summary>
        /// Control ckbBloqueiaUsuario.
        /// </summary>
        protected global::Pridemex.NewFramework.Web.Controls.CheckBox ckbBloqueiaUsuario;
        
        /// <summary>
        /// Control txtQtdFalha.
        /// </summary>
        protected global::Pridemex.NewFramework.Web.Controls.SpinEdit txtQtdFalha;
        
        /// <summary>
        /// Control txtTempoBloqueio.
        /// </summary>
        protected global::Pridemex.NewFramework.Web.Controls.SpinEdit txtTempoBloqueio;
        
        /// <summary>
        /// Control rpnSenha.
        /// </summary>
        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnSenha;
        
        /// <summary>
        /// Control txtTamanhoSenha.
        /// </summary>
        protected global::Pridemex.NewFramework.Web.Controls.SpinEdit txtTamanhoSenha;
        
        /// <summary>
        /// Control txtFormatoSenha.
        /// </summary>
        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtFormatoSenha;
        
        /// <summary>
        /// Control ckbRecuperarSenha.
        /// </summary>
        protected global::Pridemex.NewFramework.Web.Controls.CheckBox ckbRecuperarSenha;
        
        /// <summary>
        /// Control ckbResetarSenha.
        /// </summary>
        protected global::Pridemex.NewFramework.Web.Controls.CheckBox ckbResetarSenha;
        
        /// <summary>
        /// Control txtFrequenciaResetar.
        /// </summary>
        protected global::Pridemex.NewFramework.Web.Controls.SpinEdit txtFrequenciaResetar;
        
        /// <summary>
        /// Control ckbHistoricoSenha.
        /// </summary>
        protected global::Pridemex.NewFramework.Web.Controls.CheckBox ckbHistoricoSenha;
        
        /// <summary>
        /// Control txtHitoricoSenha.
        /// </summary>
        protected global::Pridemex.NewFramework.Web.Controls.SpinEdit txtHitoricoSenha;
        
        /// <summary>
        /// Control btnSalvar.
        /// </summary>
        protected global::Pridemex.NewFramework.Web.Controls.Button btnSalvar;
        
        /// <summary>
        /// Control btnCancelar.
        /// </summary>
        protected global::Pridemex.NewFramework.Web.Controls.Button btnCancelar;
    }
}
