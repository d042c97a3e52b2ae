/*
 * Three sidebar section types. Each wraps the shared title link from BarraLateralSecao in an li
 * and adds a box: plain text, a list of links, or a list of shortcut links where each link has a
 * delete button that fires a client callback.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Pridemex.Framework.UI
{
    public class BarraLateralSecaoTexto : BarraLateralSecao
    {
        public string Texto { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Li);
            base.Render(writer);
            // Texto is written inside the span unchanged.
            writer.Write(string.Format("<span class=\"box\">{0}</span>", this.Texto));
            writer.RenderEndTag();
        }
    }

    public class BarraLateralSecaoLinks : BarraLateralSecao
    {
        public List<HyperLink> Links { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Li);
            base.Render(writer);
            // AddAttribute applies to the next RenderBeginTag, which here is the ul.
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "box");
            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            foreach (HyperLink hyp in Links)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Li);
                // The prefix is stored in the HyperLink's own Text property, so the change stays
                // on the object held in Links.
                hyp.Text = " > " + hyp.Text;
                hyp.RenderControl(writer);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();//ul
            writer.RenderEndTag();//li
        }
    }

    public class BarraLateralSecaoLinksAtalho : BarraLateralSecao
    {
        public List<HyperLink> Links { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Li);
            base.Render(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "box");
            
            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            DevExpress.Web.ASPxEditors.ASPxButton btn;
            foreach (HyperLink hyp in Links)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Li);

                // Each item holds two divs side by side: one for the link and one for the delete
                // button.
                writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "block");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);

                writer.AddStyleAttribute("float", "left");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "90%");
                hyp.RenderControl(writer);

                writer.RenderEndTag();//div

                writer.RenderBeginTag(HtmlTextWriterTag.Div);

                writer.AddStyleAttribute("float", "right");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "10%");

                // A new button is built for each link and rendered directly, without being added
                // to the control tree.
                btn = new DevExpress.Web.ASPxEditors.ASPxButton();
                // Button IDs are derived from the link ID, so link IDs must be distinct for the
                // button IDs to be unique.
                btn.ClientInstanceName = "btnExcluirAtalho" + hyp.ID;
                btn.ID = "btnExcluirAtalho" + hyp.ID;
                btn.Image.Url = "~/UI/img/ico-excluir.png";
                btn.Border.BorderStyle = System.Web.UI.WebControls.BorderStyle.None;
                btn.CausesValidation = false;
                btn.EnableDefaultAppearance = false;
                btn.Text = "";
                btn.Cursor = "pointer";
                // A click sends "ExcluirAtalho|" plus the link ID with "hyp" removed to
                // cbkPanelMaster1's callback; link ID "hyp42" sends "ExcluirAtalho|42".
                btn.ClientSideEvents.Click = "function(s,e) { cbkPanelMaster1.PerformCallback('ExcluirAtalho|" + hyp.ID.Replace("hyp", "") + "'); }";
                // No postback happens; the deletion travels only through the client callback.
                btn.AutoPostBack = false;
                btn.RenderControl(writer);

                writer.RenderEndTag();//div

                writer.RenderEndTag();//li
            }
            writer.RenderEndTag();//ul
            writer.RenderEndTag();//li
        }

    }
}
