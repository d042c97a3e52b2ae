/*
 * Static facade over one Castle Windsor container that the whole process shares. Resolve forwards
 * straight to the current container and lets its exceptions propagate. The TryResolve forms catch
 * every exception and report failure through a bool or a default value. Assigning Container swaps
 * the container that every later call uses.
 */
using System;

using Castle.Windsor;

namespace Pridemex.NewFramework
{
    /// <summary>
    /// Inversion of Control.
    /// </summary>
    public static class IoC
    {
        private static readonly object _lockObj = new object();
        private static IWindsorContainer _container = new WindsorContainer();

        public static IWindsorContainer Container
        {
            get { return _container; }
            set
            {
                // Only the write is locked; readers use whichever container the field holds when
                // they run.
                lock (_lockObj)
                {
                    _container = value;
                }
            }
        }

        public static T Resolve<T>()
        {
            return _container.Resolve<T>();
        }

        public static object Resolve(Type type)
        {
            return _container.Resolve(type);
        }

        public static T TryResolve<T>()
        {
            T value = default(T);
            TryResolve(out value);
            return value;
        }

        /// <summary>
        /// Returns false both when resolution throws, for example for an unregistered service, and
        /// when it yields null. In the throw case, value stays default(T).
        /// </summary>
        public static bool TryResolve<T>(out T value)
        {
            value = default(T);

            try
            {
                value = Resolve<T>();
                return value.IsNotNull();
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static object TryResolve(Type type)
        {
            // GetDefault gives a zeroed boxed instance for value types and null for reference
            // types, which is what callers get back on failure.
            object value = type.GetDefault();
            TryResolve(type, out value);
            return value;
        }

        public static bool TryResolve(Type type, out object value)
        {
            value = type.GetDefault();

            try
            {
                value = Resolve(type);
                return value.IsNotNull();
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
