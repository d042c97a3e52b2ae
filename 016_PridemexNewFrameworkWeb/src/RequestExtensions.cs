/*
 * Reads the hidden __EVENTTARGET and __EVENTARGUMENT fields posted by ASP.NET's __doPostBack
 * script, naming the control that raised a postback and its argument.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.Hosting;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Pridemex.NewFramework.Web
{
    public static class RequestExtensions 
    {
        #region PostBack

        public static String GetEventArgument(this Page page)
        {
            return ConvertHelper.ToString(page.Request["__EVENTARGUMENT"]);
        }

        public static Object GetEventTarget(this Page page)
        {
            return ConvertHelper.ToString(page.Request["__EVENTTARGET"]);
        }

        #endregion
    }
}
