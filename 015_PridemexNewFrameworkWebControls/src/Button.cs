using System;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;

namespace Pridemex.NewFramework.Web.Controls
{
    /// <summary>
    /// Representa um botão do ASPxButton alterado para o padrão do sistema.
    /// </summary>
    public class Button : ASPxButton
    {
        #region Propriedades

        /// <summary>
        /// Obtém ou define um valor indicando se o botão terá bloqueio para duplo click.
        /// </summary>
        [DefaultValue(true)]
        [Localizable(true)]
        public bool PreventDoubleRequest
        {
            // Defaults to true when the view state holds no value, so double-click blocking is on
            // unless a page turns it off.
            get { return ConvertHelper.ConvertTo<bool>(ViewState["PreventDoubleRequest"], true); }
            set { ViewState["PreventDoubleRequest"] = value; }
        }

        #endregion

        #region Construtores

        /// <summary>
        /// Construtor da classe Button.
        /// </summary>
        public Button()
        {
            // Runs only outside the designer, so the design surface keeps the base control's own
            // text.
            if (!DesignMode)
            {
                Text = string.Empty;
            }
        }

        #endregion

        #region Eventos methods

        /// <summary>
        /// Ao recriar os elementos filhos deste controle, seta as propriedades base do mesmo.
        /// </summary>
        protected override void CreateChildControls()
        {
            base.CreateChildControls();
            // Applied after the base builds its children, so these style settings override the
            // base defaults on every rebuild.
            Border.BorderStyle = BorderStyle.None;
            Border.BorderColor = Color.Transparent;
            BackColor = ColorTranslator.FromHtml("#E6E6E6");
            FocusRectPaddings.Padding = Unit.Pixel(1);
        }

        /// <summary>
        /// OnPreRender.
        /// </summary>
        /// <param name="e">EventArgs.</param>
        protected override void OnPreRender(EventArgs e)
        {
            ResourceHelper.AddScriptResource(this, "button.js");
            base.OnPreRender(e);
        }

        /// <summary>
        /// OnInit.
        /// </summary>
        /// <param name="e">EventArgs.</param>
        protected override void OnInit(EventArgs e)
        {
            // The onclick handler is attached during init, so the property must be set in markup
            // or before init to take effect; ValidationGroup is passed so the client script can
            // check that group.
            if (PreventDoubleRequest)
                this.AddAttribute("onclick", string.Format("Block_OnClickValid('{0}', '{1}');", ClientID, ValidationGroup));

            base.OnInit(e);
        }

        /// <summary>
        /// OnLoad.
        /// </summary>
        /// <param name="e">EventArgs.</param>
        protected override void OnLoad(EventArgs e)
        {
            // A unique key is used so each request registers its own startup script and an earlier
            // registration with the same key does not suppress it.
            if (PreventDoubleRequest)
                ScriptManager.RegisterStartupScript(this, GetType(), Guid.NewGuid().ToString(),
                    string.Format("Unblock_OnLoad('{0}');", ClientID), true);

            base.OnLoad(e);
        }

        #endregion
    }
}
