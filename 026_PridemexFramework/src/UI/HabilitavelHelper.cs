/*
 * Enables or disables the input controls inside an IHabilitavel control by walking its control
 * tree recursively. The control types it changes are listed once and cached in application state
 * under a fixed key, so all requests share them. AlterarEnable calls the Before hook, walks the
 * tree and then calls the After hook. Children returned by GetListControlesIgnorar are skipped
 * together with their whole subtree.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DevExpress.Web.ASPxEditors;
using System.Web.UI.WebControls;
using System.Web;
using System.Web.UI;

namespace Pridemex.Framework.UI
{
    public static class HabilitavelHelper
    {
        public static List<Type> ListaControles
        {
            get
            {
                // Built the first time any request reads it; later reads return the stored list.
                if (HttpContext.Current.Application["BicUserControlBase.ListaControles"] == null)
                {
                    List<Type> _ListaControles = new List<Type>();

                    _ListaControles.Add(typeof(ASPxButton));
                    _ListaControles.Add(typeof(TextBox));
                    _ListaControles.Add(typeof(CheckBox));
                    _ListaControles.Add(typeof(CheckBoxList));
                    _ListaControles.Add(typeof(ASPxTextBox));
                    _ListaControles.Add(typeof(ASPxComboBox));
                    _ListaControles.Add(typeof(ASPxDropDownEdit));
                    _ListaControles.Add(typeof(ASPxCheckBox));
                    _ListaControles.Add(typeof(ASPxMemo));
                    _ListaControles.Add(typeof(ASPxDateEdit));
                    _ListaControles.Add(typeof(ASPxSpinEdit));
                    _ListaControles.Add(typeof(Pridemex.Framework.Controls.Button));

                    HttpContext.Current.Application["BicUserControlBase.ListaControles"] = _ListaControles;

                }


                return ((List<Type>)HttpContext.Current.Application["BicUserControlBase.ListaControles"]);
            }
        }
        
	    private static void alterarEnable(this Control controle, bool enable)
	    {
		    // The first matching branch wins. Buttons are shown or hidden through Visible,
		    // DevExpress editors get ClientEnabled, and other WebControls get Enabled. Any other
		    // control is left unchanged.
		    if(controle is ASPxButton)
		    {
                (controle as ASPxButton).Visible = enable;
		    }
		    else if(controle is ASPxEditBase)
		    {
			    (controle as ASPxEditBase).ClientEnabled = enable;
		    }
		    else if (controle is WebControl)
		    {
			    (controle as WebControl).Enabled = enable;
		    }
	    }

	    /// <summary>
	    /// The cast requires the implementer to be a Control, or it throws InvalidCastException.
	    /// </summary>
	    public static void AlterarEnable(this IHabilitavel controleHabilitavel, bool enable)
	    {
		    controleHabilitavel.BeforeAlterarHabilitacao(enable);
		    _AlterarEnable(controleHabilitavel, (Control)controleHabilitavel, enable);
		    controleHabilitavel.AfterAlterarHabilitacao(enable);
	    }


	    /// <summary>
	    /// The node itself is handled before its children, and the ignore list is requested again
	    /// for each child.
	    /// </summary>
	    private static void _AlterarEnable(IHabilitavel controleHabilitavel, Control controle, bool enable)
	    {
		    if (controle == null)
			    return;

		    // Contains compares exact runtime types, so a subclass of a listed type is matched
		    // only if it is listed itself.
		    if (ListaControles.Contains(controle.GetType()))
		    {
			    alterarEnable(controle, enable);
		    }

		    foreach (Control c in controle.Controls)
		    {
			    // Verifica se não o controle está na lista de ignorados
			    if (controleHabilitavel.GetListControlesIgnorar() == null)
			    {
				    _AlterarEnable(controleHabilitavel, c, enable);
			    }
			    else
			    {
				    // Matches by control instance; a skipped child's descendants are never
				    // visited.
				    if (!controleHabilitavel.GetListControlesIgnorar().Contains(c))
					    _AlterarEnable(controleHabilitavel, c, enable);
			    }
		    }

	    }

        
        
    }
}
