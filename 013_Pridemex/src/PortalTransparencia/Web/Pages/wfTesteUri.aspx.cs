/*
 * Diagnostic page that writes the parts of the request URL, the application's virtual and physical
 * paths, the client address and local host network details into labels. Every value is
 * HTML-encoded before it is put into a label.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Web;

namespace Pridemex.PortalTransparencia.Web.Pages
{
	public partial class wfTesteUri : System.Web.UI.Page
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			// Encoding matters here because values such as the query, fragment and referrer come
			// from the client and would otherwise render as markup.
			this.lb1.Text = HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.Url.AbsoluteUri);
			this.lb2.Text = HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.Url.AbsolutePath);
			this.lb3.Text = HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.Url.Authority);
			this.lb5.Text = HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.Url.Host);
			this.lb6.Text = HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.Url.HostNameType.ToString());
			this.lb7.Text = HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.Url.LocalPath);
			this.lb10.Text = HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.Url.OriginalString);
			this.lb11.Text = HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.Url.PathAndQuery);
			this.lb12.Text = HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.Url.Query);
			this.lb13.Text = HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.Url.Scheme);
			this.lb14.Text = HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.Url.Segments.ToString());
			this.lb15.Text = HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.Url.ToString());
			this.lb16.Text = HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.Url.UserEscaped.ToString());
			this.lb17.Text = HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.Url.UserInfo);
			this.lb18.Text = HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.Url.DnsSafeHost);
			this.lb19.Text = HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.Url.Fragment);
			this.lb20.Text = HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.Url.GetType().ToString());
			// When the URL names no port, this shows the scheme's default, e.g. 443 for https.
			this.lb21.Text = HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.Url.Port.ToString());
			// AppDomainAppPath is the physical folder of the application root, and
			// AppDomainAppVirtualPath is its virtual root, such as "/".
			this.lb22.Text = HttpUtility.HtmlEncode(System.Web.HttpRuntime.AppDomainAppPath.ToString());
			this.lb23.Text = HttpUtility.HtmlEncode(System.Web.HttpRuntime.AppDomainAppVirtualPath.ToString());
			// CurrentExecutionFilePath can differ from FilePath after Server.Transfer or
			// Server.Execute, since it names the page now running.
			this.lb25.Text = HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.CurrentExecutionFilePath);
			this.lb26.Text = HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.ApplicationPath);
			this.lb28.Text = HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.FilePath);
			this.lb29.Text = HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.Path);
			this.lb30.Text = HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.PhysicalApplicationPath);
			this.lb31.Text = HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.PhysicalPath);
			this.lb32.Text = HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.Path);
			// UserHostAddress is the address of the connecting peer, which can be a proxy rather
			// than the end client.
			this.lb33.Text = HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.UserHostAddress);

			// DomainName is the DNS domain of the server machine, not of the request.
			var properties = IPGlobalProperties.GetIPGlobalProperties();
			this.lb34.Text = HttpUtility.HtmlEncode(properties.DomainName);

			string hostname = Dns.GetHostName();
			this.lb35.Text = HttpUtility.HtmlEncode(hostname);

			this.lb35.Text = HttpUtility.HtmlEncode(this.Page.ClientTarget);

			// Each assignment to lb35 replaces the previous one. It ends with the referrer's
			// absolute URI when the request sent a Referer header, and otherwise keeps
			// ClientTarget.
			var referrer = System.Web.HttpContext.Current.Request.UrlReferrer;
			if (referrer != null)
			{
				this.lb35.Text = HttpUtility.HtmlEncode(referrer.AbsoluteUri);
			}
		}
	}
}
