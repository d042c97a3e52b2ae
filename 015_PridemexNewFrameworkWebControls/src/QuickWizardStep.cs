/*
 * A serializable description of one wizard entry (a numbered Step or an ID-addressed View), with
 * the user control Url to load, the context names it belongs to and an Optional flag. QuickWizard
 * sorts non-optional steps first and keeps these objects in ViewState.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web;

namespace Pridemex.NewFramework.Web.Controls
{
    /// <summary>
    /// Required because QuickWizard stores active and previous entries in ViewState.
    /// </summary>
    [Serializable]
    [ToolboxItem(false)]
    public class QuickWizardStep
    {
        #region Properties
        public string ID { get; set; }
        public string Caption { get; set; }
        public string Url { get; set; }
        public string Context { get; set; }
        public EnumQuickStepType StepType { get; set; }
        public bool Optional { get; set; }
        #endregion
        public QuickWizardStep()
        {

        }
        public QuickWizardStep(EnumQuickStepType type)
        {
            this.StepType = type;
        }
        /// <summary>
        /// A null context on either side counts as a match. Otherwise Context is split on '|' and
        /// matched with EquivalentTo. For example, "A|B" matches "B" but not "C".
        /// </summary>
        public bool IsContextValid(string context)
        {
            bool valid = true;

            if (context.IsNotNull() && Context.IsNotNull())
            {
                var contexts = this.Context.SplitWith("|");
                valid = contexts.HasItems() && contexts.Any(x => x.EquivalentTo(context));
            }

            return valid;
        }
    }
}
