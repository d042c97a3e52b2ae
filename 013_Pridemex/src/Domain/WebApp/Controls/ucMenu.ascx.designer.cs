namespace Pridemex.Domain.WebApp.Controls {
    
    
    public partial class ucMenu {
        
        /// <summary>
        /// Control uppMenu.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel uppMenu;
        
        /// <summary>
        /// Control menu.
        /// </summary>
        protected global::DevExpress.Web.ASPxMenu.ASPxMenu menu;
    }
}
