/*
 * Shows an image and a label while an ASP.NET AJAX UpdateProgress is active. CreateChildControls
 * builds the UpdateProgress and two divs. It puts the image, two line breaks and the label into
 * the container div. It then hands both divs to a private ITemplate, which adds those same
 * instances to the progress control. Text and AssociatedUpdatePanelID pass through to the label
 * and the UpdateProgress, and each accessor first calls EnsureChildControls, so they work before
 * the child tree exists.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace Pridemex.NewFramework.Web.Controls
{
    [DefaultProperty("Text")]
    [ToolboxData("<{0}:LoadingProgress runat=server Text=\"Carregando...\"></{0}:LoadingProgress>")]
    public class LoadingProgress : WebControl, INamingContainer
    {
        System.Web.UI.WebControls.Image img;
        Label lbl;

        UpdateProgress progress;

        #region Properties

        [Bindable(true)]
        [Category("Behavior")]
        [DefaultValue("Carregando...")]
        [Localizable(true)]
        public string Text
        {
            get
            {
                // Building the children on demand means a Text set from markup or code lands on
                // the label that is rendered, never on a null field.
                EnsureChildControls();
                return lbl.Text;
            }

            set
            {
                EnsureChildControls();
                lbl.Text = value;
            }
        }

        [Bindable(true)]
        [Category("Behavior")]
        [DefaultValue("")]
        [Localizable(true)]
        public string AssociatedUpdatePanelID
        {
            get
            {
                // Reads and writes go straight to the inner UpdateProgress; an empty value leaves
                // it tied to no particular panel.
                EnsureChildControls();
                return progress.AssociatedUpdatePanelID;
            }

            set
            {
                EnsureChildControls();
                progress.AssociatedUpdatePanelID = value;
            }
        }

        #endregion

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

        }

        /// <summary>
        /// The progress control and the controls its template adds are built here, so the label
        /// and image exist before any property accessor touches them.
        /// </summary>
        protected override void CreateChildControls()
        {
            progress = new UpdateProgress();
            HtmlGenericControl the_Background = HtmlHelper.Generic(HtmlTextWriterTag.Div, "class=Pridemex-LoadingProgress-Background");
            HtmlGenericControl the_Container = HtmlHelper.Generic(HtmlTextWriterTag.Div, "class=Pridemex-LoadingProgress-Container");

            img = ControlHelper.Create<System.Web.UI.WebControls.Image>("imgLoading", "class=Pridemex-LoadingProgress-Image");
            img.ImageAlign = ImageAlign.Middle;
            img.ImageUrl = ResourceHelper.GetImageResourceUrl(this, "loading.gif");
            the_Container.Controls.Add(img);

            // Two line breaks separate the image from the label text.
            the_Container.Controls.Add(HtmlHelper.Literal(HtmlTextWriterTag.Br));
            the_Container.Controls.Add(HtmlHelper.Literal(HtmlTextWriterTag.Br));

            lbl = ControlHelper.Create<Label>("lblLoading", "class=Pridemex-LoadingProgress-Label");
            the_Container.Controls.Add(lbl);

            // The container is passed before the background, so InstantiateIn adds them in that
            // order.
            LoadingProgressTemplate template = new LoadingProgressTemplate(the_Container, the_Background);
            progress.ProgressTemplate = template;

            Controls.Add(progress);
            base.CreateChildControls();
        }

        public override void DataBind()
        {
            base.DataBind();
        }

        #region LoadingProgressTemplate
        private class LoadingProgressTemplate : ITemplate
        {
            Control[] controls;
            public LoadingProgressTemplate(params Control[] controls)
            {
                this.controls = controls;
            }

            /// <summary>
            /// Adds the prebuilt instances rather than creating new ones, so the img and lbl fields
            /// keep pointing at the controls that render.
            /// </summary>
            public void InstantiateIn(Control container)
            {
                foreach (var control in controls)
                {
                    container.Controls.Add(control);
                }
            }
        }
        #endregion
    }
}
