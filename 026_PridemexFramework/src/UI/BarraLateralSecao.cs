/*
 * Abstract sidebar section that renders its children first, then a title link that shows Icone as
 * an image and uses Titulo as the title, alt text and link text.
 */
using System.ComponentModel;
using System.Web.UI;

namespace Pridemex.Framework.UI
{
    [ToolboxItem(false)]
    public abstract class BarraLateralSecao : Control
    {
        public string Titulo { get; set; }
        public string Icone { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            writer.Write("<a href=\"#\" title=\"{1}\" class=\"titulo\"><img src=\"{0}\" alt=\"{1}\" />{1}</a>", Icone, Titulo);
        }
    }
}
