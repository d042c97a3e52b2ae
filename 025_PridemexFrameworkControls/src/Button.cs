/*
 * A DevExpress button that implements IPermissao with plain backing fields for the permission
 * string and the IsVarreComponente flag; neither value changes how the button itself behaves in
 * this class.
 */
using System.Web;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;

namespace Pridemex.Framework.Controls{
    using Pridemex.Framework.Util;

    /// <summary>
    /// Themeable lets page themes and skins set this control's properties.
    /// </summary>
    [System.Web.UI.Themeable(true)]
    public class Button : DevExpress.Web.ASPxEditors.ASPxButton, IPermissao
    {
        public Button()
        {

        }

        private string permissoes;
        public string Permissoes
        {
            get
            {
                return permissoes;
            }
            set
            {
                permissoes = value;
            }
        }

        private bool isVarreComponente;
        public bool IsVarreComponente
        {
            get { return isVarreComponente; }
            set { isVarreComponente = value; }
        }
    }
}
