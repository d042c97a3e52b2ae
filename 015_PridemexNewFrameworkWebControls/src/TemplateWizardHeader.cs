/*
 * An empty WebControl that holds QuickWizard's header template, and an ITemplate that wraps one
 * prebuilt control. When instantiated, that template adds its control to the given container.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web;

namespace Pridemex.NewFramework.Web.Controls
{
    public class TemplateWizardHeaderContainer : WebControl
    {
    }
    public class TemplateWizardHeader : ITemplate
    {
        #region Property
        public Control control { get; set; }
        #endregion
        #region TemplateWizardHeader
        public TemplateWizardHeader()
        {

        }
        public TemplateWizardHeader(Control innerControl)
        {
            control = innerControl;
        }
        #endregion
        #region InstantiateIn
        /// <summary>
        /// Adds the wrapped instance itself rather than a new one. With no wrapped control, nothing
        /// is added.
        /// </summary>
        public void InstantiateIn(Control container)
        {
            if (this.control.IsNotNull())
            {
                container.Controls.Add(control);
            }
        }
        #endregion
    }
}
