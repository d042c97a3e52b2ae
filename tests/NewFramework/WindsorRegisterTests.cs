/*
 * Checks per-request lifetimes from RegisterWebRequest. Within one HttpContext a component
 * resolves to the same instance, and a new context gets a new one. Ending the first context's
 * scope disposes its instance, and resolving with no current context throws. The checks run inside
 * the test site's domain through SiteHost.
 */
using System;
using System.IO;
using System.Web;
using Pridemex.NewFramework;
using Xunit;

namespace Pridemex.Tests.NewFramework
{
    public class WindsorRegisterTests
    {
        public interface IRequestCounter { }

        public class RequestCounter : IRequestCounter, IDisposable
        {
            public bool Disposed { get; private set; }

            public void Dispose()
            {
                Disposed = true;
            }
        }

        /// <summary>
        /// Builds a bare context over a worker request whose output goes to a discarded
        /// StringWriter, which is enough to serve as HttpContext.Current.
        /// </summary>
        private static HttpContext NewRequest()
        {
            return new HttpContext(new System.Web.Hosting.SimpleWorkerRequest("Default.aspx", "", new StringWriter()));
        }

        [Fact]
        public void WebRequestComponentsLiveForOneRequest()
        {
            // web requests of its own are made inside the test site's application domain
            var site = Pridemex.Tests.Site.SiteHost.Current;
            site.Send("Shared/Error/wfError.aspx", null, null, null);
            site.Run(typeof(WindsorRegisterTests).FullName, nameof(Requests));
        }

        public static void Requests()
        {
            WindsorRegister.RegisterWebRequest(typeof(IRequestCounter), typeof(RequestCounter));
            try
            {
                var first = NewRequest();
                HttpContext.Current = first;
                var a = IoC.Resolve<IRequestCounter>();
                Assert.Same(a, IoC.Resolve<IRequestCounter>());

                HttpContext.Current = NewRequest();
                Assert.NotSame(a, IoC.Resolve<IRequestCounter>());

                // The scope is ended for the first context while the second is current, so
                // disposal follows the context passed in, not the current one.
                WebRequestScopeAccessor.EndScope(first);
                Assert.True(((RequestCounter)a).Disposed);

                HttpContext.Current = null;
                Assert.ThrowsAny<Exception>(() => IoC.Resolve<IRequestCounter>());
            }
            finally
            {
                // Clears the context even when an assertion fails, so later code in the same
                // domain never sees a finished request.
                HttpContext.Current = null;
            }
        }
    }
}
