// Stand-in for the CacheAspect library, which no registry serves. Written from its caller, 034's
// DaoCrudBase: [Cacheable(seconds)] keeps a method's result per target class and arguments for
// that time, [TriggerInvalidation] drops the kept results of the target class before the method
// runs. The weaving is handed to AspectInjector (CacheRunner.Around wraps every method carrying
// one of them). Arguments are compared with Equals, so reference-type arguments without their own
// Equals match only themselves.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using AspectInjector.Broker;

namespace CacheAspect.Attributes.Cache
{
    [Injection(typeof(CacheRunner))]
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class CacheableAttribute : Attribute
    {
        /// <summary>
        /// Kept for a minute.
        /// </summary>
        public CacheableAttribute()
            : this(60)
        {
        }

        public CacheableAttribute(int seconds)
        {
            Seconds = seconds;
        }

        public int Seconds { get; private set; }
    }

    /// <summary>
    /// The number given is kept but not read: every invalidation drops all kept results of the
    /// target class.
    /// </summary>
    [Injection(typeof(CacheRunner))]
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class TriggerInvalidationAttribute : Attribute
    {
        public TriggerInvalidationAttribute()
        {
        }

        public TriggerInvalidationAttribute(int value)
        {
            Value = value;
        }

        public int Value { get; private set; }
    }

    [Aspect(Scope.Global)]
    public sealed class CacheRunner
    {
        private static readonly ConcurrentDictionary<Type, ConcurrentDictionary<Call, Entry>> Kept =
            new ConcurrentDictionary<Type, ConcurrentDictionary<Call, Entry>>();

        [Advice(Kind.Around, Targets = Target.Method)]
        public object Around(
            [Argument(Source.Triggers)] Attribute[] triggers,
            [Argument(Source.Instance)] object instance,
            [Argument(Source.Metadata)] MethodBase method,
            [Argument(Source.Target)] Func<object[], object> target,
            [Argument(Source.Arguments)] object[] arguments)
        {
            Type owner = instance == null ? method.DeclaringType : instance.GetType();
            if (triggers.OfType<TriggerInvalidationAttribute>().Any())
                Kept.TryRemove(owner, out _);

            CacheableAttribute cacheable = triggers.OfType<CacheableAttribute>().FirstOrDefault();
            if (cacheable == null)
                return target(arguments);

            ConcurrentDictionary<Call, Entry> results = Kept.GetOrAdd(owner, x => new ConcurrentDictionary<Call, Entry>());
            var call = new Call(method, (object[])arguments.Clone());
            Entry entry;
            if (results.TryGetValue(call, out entry) && entry.Until > DateTime.UtcNow)
                return entry.Result;

            object result = target(arguments);
            results[call] = new Entry { Result = result, Until = DateTime.UtcNow.AddSeconds(cacheable.Seconds) };
            return result;
        }

        /// <summary>
        /// One method with one list of arguments.
        /// </summary>
        private sealed class Call
        {
            private readonly MethodBase _method;
            private readonly object[] _arguments;

            public Call(MethodBase method, object[] arguments)
            {
                _method = method;
                _arguments = arguments;
            }

            public override bool Equals(object obj)
            {
                var other = obj as Call;
                return other != null && other._method.MetadataToken == _method.MetadataToken && other._method.Module == _method.Module
                    && other._arguments.SequenceEqual(_arguments);
            }

            public override int GetHashCode()
            {
                return _arguments.Aggregate(_method.MetadataToken, (hash, x) => hash * 31 + (x == null ? 0 : x.GetHashCode()));
            }
        }

        private sealed class Entry
        {
            public object Result;
            public DateTime Until;
        }
    }
}
