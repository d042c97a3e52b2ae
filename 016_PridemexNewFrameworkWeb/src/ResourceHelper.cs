/*
 * Builds names and URLs for stylesheets, images and scripts embedded under fixed namespace
 * prefixes, and registers embedded scripts with ScriptManager. File names are appended directly to
 * the prefix. They must therefore match the embedded resource name exactly, including case and any
 * folder written with dots.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.Hosting;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Pridemex.NewFramework.Web
{
    public static class ResourceHelper 
    {
        public const String StyleResourcePath = "Pridemex.NewFramework.Web.Controls.Resource.styles.";
        public const String ScriptResourcePath = "Pridemex.NewFramework.Web.Controls.Resource.scripts.";
        public const String ImageResourcePath = "Pridemex.NewFramework.Web.Controls.Resource.images.";

        public static String GetStyleResourceUrl(this Control control, String fileName)
        {
            var resourceName = GetStyleResourceName(fileName);
            // GetWebResourceUrl looks in the assembly of control.GetType(), so a control
            // subclassed in another assembly needs the resource declared there with
            // WebResourceAttribute.
            return control.GetCurrentPage().ClientScript.GetWebResourceUrl(control.GetType(), resourceName);
        }

        public static String GetImageResourceUrl(this Control control, String fileName)
        {
            var resourceName = GetImageResourceName(fileName);
            return control.GetCurrentPage().ClientScript.GetWebResourceUrl(control.GetType(), resourceName);
        }

        /// <summary>
        /// e.g. "grid.css" becomes "Pridemex.NewFramework.Web.Controls.Resource.styles.grid.css".
        /// </summary>
        public static String GetStyleResourceName(String fileName)
        {
            return StyleResourcePath + fileName;
        }

        public static String GetImageResourceName(String fileName)
        {
            return ImageResourcePath + fileName;
        }

        public static String GetScriptResourceName(String fileName)
        {
            return ScriptResourcePath + fileName;
        }

        public static void AddScriptResource(this Control control, String fileName)
        {
            control.AddScriptResource(fileName, control.GetType());
        }

        /// <summary>
        /// The type argument lets a caller name a type from the assembly that embeds the script;
        /// registering through ScriptManager also works during partial-page updates.
        /// </summary>
        public static void AddScriptResource(this Control control, String fileName, Type type)
        {
            var resourceName = GetScriptResourceName(fileName);
            ScriptManager.RegisterClientScriptResource(control, type, resourceName);
        }
    }
}
