/*
 * Builds lightweight HTML controls from a tag enum: self-closing literal markup, generic elements,
 * and link elements, each optionally given "name=value" attributes through AddAttributes. Tag
 * names are the enum names lowercased, so HtmlTextWriterTag.Br becomes "br".
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.Hosting;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Pridemex.NewFramework.Web
{
    public static class HtmlHelper 
    {
        #region Literal
        public static LiteralControl Literal(HtmlTextWriterTag tag)
        {
            return new LiteralControl(String.Format("<{0} />", tag.ToString().ToLower()));
        }
        /// <summary>
        /// The attributes text is inserted as given, so (Img, "src='a.png'") gives "&lt;img
        /// src='a.png' /&gt;".
        /// </summary>
        public static LiteralControl Literal(HtmlTextWriterTag tag, String attributes)
        {
            return new LiteralControl(String.Format("<{0} {1} />", tag.ToString().ToLower(), attributes));
        }
        #endregion

        #region Generic
        public static HtmlGenericControl Generic(HtmlTextWriterTag tag)
        {
            return new HtmlGenericControl(tag.ToString().ToLower());
        }
        public static HtmlGenericControl Generic(HtmlTextWriterTag tag, params String[] attributes)
        {
            var control = new HtmlGenericControl(tag.ToString().ToLower());
            control.AddAttributes(attributes);
            return control;
        }
        #endregion

        #region Link
        public static HtmlLink Link(String url, params String[] attributes)
        {
            var control = new HtmlLink();
            control.Href = url;
            control.AddAttributes(attributes);
            return control;
        }
        #endregion
    }
}
