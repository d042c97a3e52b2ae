using System;
using System.Web;
using Castle.MicroKernel.Context;
using Castle.MicroKernel.Lifestyle.Scoped;

namespace Pridemex.NewFramework
{
    /// <summary>
    /// Per-request lifestyle for Windsor 6 (which has no PerWebRequest): the scope lives in
    /// HttpContext.Items and ends with the request (WebRequestScopeModule).
    /// </summary>
    public class WebRequestScopeAccessor : IScopeAccessor
    {
        private const string ScopeKey = "__Pridemex.WebRequestScope";

        public ILifetimeScope GetScope(CreationContext context)
        {
            var httpContext = HttpContext.Current;
            if (httpContext == null)
            {
                throw new InvalidOperationException("A per-request component can only be resolved inside a web request.");
            }

            var scope = httpContext.Items[ScopeKey] as ILifetimeScope;
            if (scope == null)
            {
                scope = new DefaultLifetimeScope();
                httpContext.Items[ScopeKey] = scope;
            }
            return scope;
        }

        /// <summary>
        /// Releases the request's components.
        /// </summary>
        public static void EndScope(HttpContext httpContext)
        {
            var scope = httpContext.Items[ScopeKey] as ILifetimeScope;
            if (scope != null)
            {
                httpContext.Items.Remove(ScopeKey);
                scope.Dispose();
            }
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Ends the per-request scope of WebRequestScopeAccessor when the request ends.
    /// </summary>
    public class WebRequestScopeModule : IHttpModule
    {
        public void Init(HttpApplication context)
        {
            context.EndRequest += (sender, e) => WebRequestScopeAccessor.EndScope(((HttpApplication)sender).Context);
        }

        public void Dispose()
        {
        }
    }
}
