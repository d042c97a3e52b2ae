using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Castle.MicroKernel.Registration;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Web;
using Pridemex.NewFramework;
using Xunit;

namespace Pridemex.Tests.Web
{
    /// <summary>
    /// Runs real System.Web pages in-process: an ASP.NET application domain over a temporary site
    /// whose bin holds the test's assemblies. Scenarios (assertions included) run in that domain,
    /// where the container holds the generic source handler that the portal's Bootstrapper finds
    /// by scanning Pridemex.Foundation.Core.
    /// </summary>
    public sealed class WebHost : MarshalByRefObject
    {
        private static readonly object Gate = new object();
        private static WebHost _host;

        /// <summary>Runs a scenario (a lambda that captures nothing) in the web domain.</summary>
        public static void Run(Action scenario)
        {
            lock (Gate)
            {
                if (_host == null)
                {
                    _host = (WebHost)Site.SiteHost.Launcher.CreateHost(typeof(WebHost), CreateSite());
                    _host.Register();
                }
                _host.Invoke(scenario);
            }
        }

        private static string CreateSite()
        {
            var from = Path.GetDirectoryName(new Uri(typeof(WebHost).Assembly.CodeBase).LocalPath);
            var site = Path.Combine(Path.GetTempPath(), "pridemex-web-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(site, "bin"));
            AppDomain.CurrentDomain.DomainUnload += (s, e) => { try { Directory.Delete(site, true); } catch (IOException) { } };
            foreach (var file in Directory.GetFiles(from, "*.dll"))
                File.Copy(file, Path.Combine(site, "bin", Path.GetFileName(file)));
            File.WriteAllText(Path.Combine(site, "web.config"),
                "<?xml version=\"1.0\"?><configuration><system.web><compilation debug=\"true\" />"
                + "<globalization culture=\"pt-BR\" uiCulture=\"pt-BR\" /><pages enableEventValidation=\"false\" />"
                + "</system.web></configuration>");
            File.WriteAllText(Path.Combine(site, "Step.ascx"),
                "<%@ Control Language=\"C#\" Inherits=\"Pridemex.Tests.Web.StepControl, Pridemex.Tests\" %>");
            return site;
        }

        public override object InitializeLifetimeService() { return null; }

        public void Register()
        {
            IoC.Container.Register(Component.For(typeof(IGenericSourceHandler<>)).ImplementedBy(typeof(GenericSourceHandler<>)).LifestyleTransient());
        }

        public void Invoke(Action scenario)
        {
            // Assertion exceptions need not cross domains: their text does.
            try { scenario(); }
            catch (Exception ex) { throw new Exception(ex.ToString()); }
        }

        /// <summary>Runs one request of page; a postback when fields hold the previous page's html.</summary>
        public static string Request(Page page, string html = null, params string[] fields)
        {
            var posted = new Dictionary<string, string>();
            if (html != null)
            {
                foreach (Match m in Regex.Matches(html, "<input type=\"hidden\" name=\"(__\\w+)\"[^>]* value=\"([^\"]*)\""))
                    posted[m.Groups[1].Value] = HttpUtility.HtmlDecode(m.Groups[2].Value);
                for (int i = 0; i + 1 < fields.Length; i += 2)
                    posted[fields[i]] = fields[i + 1];
            }
            var query = new List<string>();
            foreach (var field in posted)
                query.Add(HttpUtility.UrlEncode(field.Key) + "=" + HttpUtility.UrlEncode(field.Value));
            var output = new StringWriter();
            var context = new HttpContext(new SimpleWorkerRequest("test.aspx", string.Join("&", query), output));
            HttpContext.Current = context;
            try
            {
                context.Handler = page;
                page.ProcessRequest(context);
                context.Response.Flush();
            }
            finally
            {
                HttpContext.Current = null;
            }
            return output.ToString();
        }

        /// <summary>Serves an embedded web resource (a WebResource.axd?... url) as text.</summary>
        public static string Resource(string url)
        {
            var output = new StringWriter();
            var parts = url.Split('?');
            var context = new HttpContext(new SimpleWorkerRequest(parts[0], parts[1], output));
            ((IHttpHandler)new System.Web.Handlers.AssemblyResourceLoader()).ProcessRequest(context);
            context.Response.Flush();
            return output.ToString();
        }
    }

    /// <summary>The page tests share the web domain and run alone, after the others.</summary>
    [CollectionDefinition("Web pages", DisableParallelization = true)]
    public class WebPagesCollection { }

    /// <summary>
    /// A page of the portal's kind (023 BasePage) whose form, with a ScriptManager, gets its
    /// controls from the test.
    /// </summary>
    public class TestPage : BasePage
    {
        private readonly Action<TestPage, HtmlForm> _build;

        public TestPage(Action<TestPage, HtmlForm> build) { _build = build; }

        public Action<TestPage> Loaded { get; set; }

        public List<string> Log { get; } = new List<string>();

        protected override void OnInit(EventArgs e)
        {
            var form = new HtmlForm { ID = "form1" };
            Controls.Add(form);
            form.Controls.Add(new ScriptManager { ID = "scm" });
            _build(this, form);
            base.OnInit(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Loaded?.Invoke(this);
        }
    }
}
