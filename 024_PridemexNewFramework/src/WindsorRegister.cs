/*
 * Provides static helpers that register components on the shared `IoC.Container` with Castle
 * Windsor. A service type is bound to an implementation under a chosen lifestyle, an interface is
 * turned into a typed factory, or a whole assembly is scanned. Each helper makes one `Register`
 * call on the same container, so `IoC.Container` must exist before any of them runs.
 */
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using System;

namespace Pridemex.NewFramework
{
    public static class WindsorRegister
    {
        /// <summary>
        /// Registra para criação de objetos com Factory
        /// </summary>
        /// <param name="interfaceType">Interface do conceito registrado</param>
        public static void RegisterTypedFacility(Type interfaceType)
        {
            // TypedFactoryFacility is added only on the first call, since Windsor allows each
            // facility type only once.
            if (!Array.Exists(IoC.Container.Kernel.GetFacilities(), f => f is TypedFactoryFacility))
                IoC.Container.AddFacility<TypedFactoryFacility>();
            // `AsFactory` builds a proxy whose methods resolve components from the container, so
            // the interface needs no implementing class. It depends on the facility added just
            // above, which is why that check comes first.
            IoC.Container
                .Register(
                    Component.For(interfaceType).AsFactory()
                    );
        }

        /// <summary>
        /// Per-request instances can only be resolved inside an ASP.NET request; WebRequestScopeModule
        /// ends them with the request.
        /// </summary>
        public static void RegisterWebRequest(Type interfaceType, Type implementationType)
        {
            IoC.Container.Register(
                 Castle.MicroKernel.Registration.Component.For(interfaceType)
                    .ImplementedBy(implementationType)
                    .LifeStyle.Scoped<WebRequestScopeAccessor>()
                );
        }

        /// <summary>
        /// One instance is kept for the container's lifetime and shared by every resolver.
        /// </summary>
        public static void RegisterSingleton(Type interfaceType, Type implementationType)
        {
            IoC.Container.Register(
                 Component.For(interfaceType)
                    .ImplementedBy(implementationType)
                    .LifeStyle.Singleton
                );

        }

        /// <summary>
        /// A new instance is created on each resolve.
        /// </summary>
        public static void RegisterTransient(Type interfaceType, Type implementationType)
        {
            IoC.Container.Register(
                 Component.For(interfaceType)
                    .ImplementedBy(implementationType)
                    .LifeStyle.Transient
                );
        }

        /// <summary>
        /// One instance is kept per thread, so threads that get reused from a pool also reuse their
        /// instances.
        /// </summary>
        public static void RegisterThread(Type interfaceType, Type implementationType)
        {
            IoC.Container.Register(
                 Component.For(interfaceType)
                    .ImplementedBy(implementationType)
                    .LifeStyle.PerThread
                );
        }

        public static void RegisterAllFromAssemblies(string assemblyName)
        {
            // Each class picked from the named assembly is registered under all of its interfaces
            // as transient.
            IoC.Container.Register(
                Classes
                .FromAssemblyNamed(assemblyName)
                .Pick()
                .WithService.AllInterfaces()
                .Configure(o => o.LifestyleTransient())
                );
        }
    }

}
