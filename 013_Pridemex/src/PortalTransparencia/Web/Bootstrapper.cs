/*
 * Sets up the web application's dependency container and domain settings at startup. Init first
 * runs WindsorInit, which maps a few core service interfaces to concrete types and then registers
 * everything in a fixed list of Pridemex assemblies named by string. Only after that does it call
 * WebDomainSetting.Init. SessionInit is a separate entry point called at the start of each
 * session, and because every member is static the class keeps no state of its own.
 */
using System.Web;
using System.Web.UI;

using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Log;
using Pridemex.Foundation.Core.Resource;
using Pridemex.NewFramework;
using Pridemex.Foundation.Core.Data;
using Pridemex.Foundation.Web;
using Pridemex.Domain.Web;
using Pridemex.PortalTransparencia.Core;
using Pridemex.PortalTransparencia.Core.Resource;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Web
{
    public class Bootstrapper
    {
        /// <summary>
        /// Called once from Global.Application_Start, after Sistema and IsValidaParametro are set.
        /// The container registrations are made first, so they are already in place when
        /// WebDomainSetting.Init runs.
        /// </summary>
        public static void Init()
        {
            WindsorInit();
            WebDomainSetting.Init();
        }

        public static void WindsorInit()
        {
            // These four explicit mappings come before the assembly scans. The data context
            // factory is closed over PortalTransparenciaEntities; it and the global factory go
            // through RegisterWebRequest, while the logger and message resource go through
            // RegisterSingleton.
            WindsorRegister.RegisterWebRequest(typeof(IDbContextFactory), typeof(DbContextFactory<PortalTransparenciaEntities>));
            WindsorRegister.RegisterWebRequest(typeof(IGlobalFactory), typeof(WebGlobalFactory));
            WindsorRegister.RegisterSingleton(typeof(ILogger), typeof(Log4NetLogger));
            WindsorRegister.RegisterSingleton(typeof(IMessageResource), typeof(PortalTransparenciaRes));

            // Each call takes an assembly name as a plain string, so a renamed or misspelled
            // assembly is not caught at compile time.
            WindsorRegister.RegisterAllFromAssemblies("Pridemex.NewFramework");
            WindsorRegister.RegisterAllFromAssemblies("Pridemex.Foundation.Core");
            WindsorRegister.RegisterAllFromAssemblies("Pridemex.Foundation.Identity");
            WindsorRegister.RegisterAllFromAssemblies("Pridemex.Foundation.Web");
            WindsorRegister.RegisterAllFromAssemblies("Pridemex.Domain.Entities");
            WindsorRegister.RegisterAllFromAssemblies("Pridemex.Domain.Contract");
            WindsorRegister.RegisterAllFromAssemblies("Pridemex.Domain.Core");
            WindsorRegister.RegisterAllFromAssemblies("Pridemex.Domain.Facade");
            WindsorRegister.RegisterAllFromAssemblies("Pridemex.Domain.Business");
            WindsorRegister.RegisterAllFromAssemblies("Pridemex.Domain.Repository");
            // Pridemex.Domain.Entities is passed a second time here; it was already named in the
            // call above.
            WindsorRegister.RegisterAllFromAssemblies("Pridemex.Domain.Entities");
            WindsorRegister.RegisterAllFromAssemblies("Pridemex.Domain.Identity");
            WindsorRegister.RegisterAllFromAssemblies("Pridemex.Domain.Security");

            // The portal's own assemblies come after the shared Pridemex framework and domain
            // assemblies.
            WindsorRegister.RegisterAllFromAssemblies("Pridemex.PortalTransparencia.Entities");
            WindsorRegister.RegisterAllFromAssemblies("Pridemex.PortalTransparencia.Contract");
            WindsorRegister.RegisterAllFromAssemblies("Pridemex.PortalTransparencia.Core");
            WindsorRegister.RegisterAllFromAssemblies("Pridemex.PortalTransparencia.Facade");
            WindsorRegister.RegisterAllFromAssemblies("Pridemex.PortalTransparencia.Business");
            WindsorRegister.RegisterAllFromAssemblies("Pridemex.PortalTransparencia.Repository");
            WindsorRegister.RegisterAllFromAssemblies("Pridemex.PortalTransparencia.Report");
        }

        /// <summary>
        /// Called from Global.Session_Start before SessionStart, and only forwards to
        /// WebDomainSetting.SessionInit.
        /// </summary>
        public static void SessionInit()
        {
            WebDomainSetting.SessionInit();
        }
    }
}
