/*
 * Exposes the ASP.NET request being handled through static members that read HttpContext.Current
 * on each access, so they work only while a request is in progress. Page and ViewState delegate to
 * GetCurrentPage and GetCurrentViewState, and GetClientID builds on Page. GetIPAddress finds the
 * client address through a chain of fallbacks that ends at the server's own IPv4 address.
 */
using System;
using System.Net;
using System.Web;
using System.Linq;
using System.Web.UI;
using System.Web.Hosting;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Collections.Generic;
using System.Collections;

namespace Pridemex.NewFramework.Web
{
    public static class HttpHelper 
    {
        #region Properties
        public static Page Page
        {
            get
            {
                return HttpHelper.GetCurrentPage();
            }
        }
        
        public static StateBag ViewState
        {
            get
            {
                return HttpHelper.GetCurrentViewState();
            }
        }

        public static HttpApplicationState Application
        {
            get
            {
                return HttpContext.Current.Application;
            }
        }

        public static HttpSessionState Session
        {
            get
            {
                return HttpContext.Current.Session;
            }
        }

        /// <summary>
        /// Returns the per-request Items dictionary, so values stored here last only for the
        /// current request.
        /// </summary>
        public static IDictionary Context
        {
            get
            {
                return HttpContext.Current.Items;
            }
        }
        #endregion
        
        #region Methods

        /// <summary>
        /// A null name adds nothing, because C# string concatenation treats null as empty; a page
        /// ClientID of "p" with name "x" gives "px".
        /// </summary>
        public static String GetClientID(String name = null)
        {
            return Page.ClientID + name;
        }

        public static Page GetCurrentPage()
        {
            // A new Page is passed to CastAs as its default argument.
            return HttpContext.Current.Handler.CastAs<Page>(new Page());
        }

        public static Page GetCurrentPage(Page defaultPage)
        {
            return HttpContext.Current.Handler.CastAs<Page>(defaultPage);
        }

        public static StateBag GetCurrentViewState()
        {
            // Reads the page's ViewState by reflection, looking the property up by name, and gives
            // ConvertTo a new empty StateBag as its default.
            return Reflector.GetPropertyValue(HttpHelper.GetCurrentPage(), "ViewState").ConvertTo<StateBag>(new StateBag());
        }

        /// <summary>
        /// Prefers the last X-Forwarded-For entry (the address a proxy on this machine saw) when the
        /// request comes from such a proxy, then REMOTE_ADDR, then UserHostAddress.
        /// </summary>
        public static String GetIPAddress()
        {
            String strIpAddress;
            strIpAddress = HttpContext.Current.Request.IsLocal ? HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"].EnsureNotNull().Split(',').Last().Trim() : null;
            if (strIpAddress.IsEmpty())
            {
                strIpAddress = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            }
            if (strIpAddress.IsEmpty())
            {
                strIpAddress = HttpContext.Current.Request.UserHostAddress;
            }
            if (strIpAddress.IsEmpty() || strIpAddress.Trim() == "::1")
            {
                var strHostName = Dns.GetHostName();
                var ipEntry = Dns.GetHostEntry(strHostName);
                if (ipEntry.AddressList.Any(x => x.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork))
                {
                    strIpAddress = ipEntry.AddressList.First(x => x.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork).ToString();
                }
                else
                {
                    strIpAddress = "127.0.0.1";
                }
            }
            return strIpAddress;
        }

        #endregion
    }
}
