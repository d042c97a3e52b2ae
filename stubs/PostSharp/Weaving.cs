// Stand-in replacement for the PostSharp aspect framework: the weaving glue. AspectInjector
// wraps every method that carries an OnMethodBoundaryAspect or OnExceptionAspect (directly or
// through its class) in MethodAspectRunner.Around, and every property getter and setter that
// carries a LocationInterceptionAspect (on the property, on its class or on the accessor itself)
// in LocationAspectRunner. A field that carries one is made a property by the stand-in's own
// build step first (Weaver/Program.cs). The runners order the aspects found on the member and
// nest them, outer first. AspectInjector builds the trigger attributes anew at every call, so one
// aspect instance serves exactly one call.
// Not covered: fields through their class's aspect (only the class's properties), members of
// structs (AspectInjector's Around code for them is rejected at run time), indexers (run unchanged);
// async methods and iterators are wrapped like plain methods (the hooks see the returned Task or
// enumerable, not the awaited or enumerated body).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using AspectInjector.Broker;
using PostSharp.Aspects;
using PostSharp.Aspects.Configuration;
using PostSharp.Aspects.Dependencies;

namespace PostSharp
{
    [Aspect(Scope.Global)]
    public sealed class MethodAspectRunner
    {
        [Advice(Kind.Around, Targets = Target.Method)]
        public object Around(
            [Argument(Source.Triggers)] Attribute[] triggers,
            [Argument(Source.Instance)] object instance,
            [Argument(Source.Metadata)] MethodBase method,
            [Argument(Source.ReturnType)] Type returnType,
            [Argument(Source.Target)] Func<object[], object> target,
            [Argument(Source.Arguments)] object[] arguments)
        {
            Attribute[] aspects = AspectOrder.ByRole(triggers);
            method = OpenGeneric.Close(method, instance);
            var info = new AspectInfo();
            foreach (Attribute aspect in aspects)
            {
                var boundary = aspect as OnMethodBoundaryAspect;
                if (boundary != null)
                    boundary.CompileTimeInitialize(method, info);
            }
            return new MethodChain(aspects, instance, method, returnType, target, arguments).Invoke(0);
        }
    }

    internal sealed class MethodChain
    {
        private readonly Attribute[] _aspects;
        private readonly object _instance;
        private readonly MethodBase _method;
        private readonly Type _returnType;
        private readonly Func<object[], object> _target;
        private readonly object[] _arguments;

        public MethodChain(Attribute[] aspects, object instance, MethodBase method, Type returnType, Func<object[], object> target, object[] arguments)
        {
            _aspects = aspects;
            _instance = instance;
            _method = method;
            _returnType = returnType;
            _target = target;
            _arguments = arguments;
        }

        /// <summary>
        /// Runs aspect number index around the rest of the chain; past the last aspect runs the
        /// method body.
        /// </summary>
        public object Invoke(int index)
        {
            if (index >= _aspects.Length)
                return _target(_arguments);

            var boundary = _aspects[index] as OnMethodBoundaryAspect;
            var args = new MethodExecutionArgs(_instance, _arguments) { Method = _method };

            if (boundary != null)
            {
                boundary.OnEntry(args);
                // Return from OnEntry leaves at once: no body, no OnSuccess/OnExit.
                if (args.FlowBehavior == FlowBehavior.Return)
                    return ReturnValueOf(args);
            }

            try
            {
                args.ReturnValue = Invoke(index + 1);
                if (boundary != null)
                    boundary.OnSuccess(args);
                return ReturnValueOf(args);
            }
            catch (Exception ex)
            {
                args.Exception = ex;
                args.FlowBehavior = FlowBehavior.Default;
                if (boundary != null)
                    boundary.OnException(args);
                else
                    ((OnExceptionAspect)_aspects[index]).OnException(args);

                switch (args.FlowBehavior)
                {
                    case FlowBehavior.Continue:
                    case FlowBehavior.Return:
                        return ReturnValueOf(args);
                    case FlowBehavior.ThrowException:
                        if (args.Exception != null && args.Exception != ex)
                            throw args.Exception;
                        throw;
                    default:
                        throw;
                }
            }
            finally
            {
                if (boundary != null)
                    boundary.OnExit(args);
            }
        }

        private object ReturnValueOf(MethodExecutionArgs args)
        {
            return LocationChain.DefaultIfNull(args.ReturnValue, _returnType);
        }
    }

    [Aspect(Scope.Global)]
    public sealed class LocationAspectRunner
    {
        [Advice(Kind.Around, Targets = Target.Getter)]
        public object AroundGet(
            [Argument(Source.Triggers)] Attribute[] triggers,
            [Argument(Source.Instance)] object instance,
            [Argument(Source.Metadata)] MethodBase method,
            [Argument(Source.Target)] Func<object[], object> target,
            [Argument(Source.Arguments)] object[] arguments)
        {
            LocationChain chain = LocationChain.Create(LocationChain.WithAccessorAspects(triggers, method), instance, method, target, arguments, false);
            if (chain == null)
                return target(arguments);
            return LocationChain.DefaultIfNull(chain.GetValue(chain.StartIndex), chain.Location.LocationType);
        }

        [Advice(Kind.Around, Targets = Target.Setter)]
        public object AroundSet(
            [Argument(Source.Triggers)] Attribute[] triggers,
            [Argument(Source.Instance)] object instance,
            [Argument(Source.Metadata)] MethodBase method,
            [Argument(Source.Target)] Func<object[], object> target,
            [Argument(Source.Arguments)] object[] arguments)
        {
            LocationChain chain = LocationChain.Create(LocationChain.WithAccessorAspects(triggers, method), instance, method, target, arguments, true);
            if (chain == null)
                return target(arguments);
            chain.SetValue(chain.StartIndex, arguments[0]);
            return null;
        }

        /// <summary>
        /// An aspect put on a get or set accessor itself comes here, as a method's. When the
        /// property or its class carries aspects too, AroundGet/AroundSet (woven outside this)
        /// already ran the accessor's aspects with theirs.
        /// </summary>
        [Advice(Kind.Around, Targets = Target.Method)]
        public object AroundAccessor(
            [Argument(Source.Triggers)] Attribute[] triggers,
            [Argument(Source.Instance)] object instance,
            [Argument(Source.Metadata)] MethodBase method,
            [Argument(Source.Target)] Func<object[], object> target,
            [Argument(Source.Arguments)] object[] arguments)
        {
            bool isSetter = method.Name.StartsWith("set_", StringComparison.Ordinal);
            if (!method.IsSpecialName || LocationChain.HasOuterAspects(method, instance))
                return target(arguments);
            // the accessor's aspects are added back from its own attributes
            var none = new Attribute[0];
            return isSetter ? AroundSet(none, instance, method, target, arguments) : AroundGet(none, instance, method, target, arguments);
        }
    }

    /// <summary>
    /// The ordered location aspects of one get or set of one property.
    /// </summary>
    internal sealed class LocationChain
    {
        private static readonly ConcurrentDictionary<Tuple<RuntimeMethodHandle, RuntimeTypeHandle>, LocationInfo> Locations =
            new ConcurrentDictionary<Tuple<RuntimeMethodHandle, RuntimeTypeHandle>, LocationInfo>();

        /// <summary>
        /// Set while an aspect's ProceedSetValue in a getter (or ProceedGetValue in a setter)
        /// calls the other accessor, so that accessor starts at the aspect inside the caller.
        /// </summary>
        [ThreadStatic]
        private static Reentry _reentry;

        private readonly LocationInterceptionAspect[] _aspects;
        private readonly Func<object[], object> _target;
        private readonly bool _isSetter;

        private LocationChain(LocationInterceptionAspect[] aspects, object instance, LocationInfo location, Func<object[], object> target, bool isSetter)
        {
            _aspects = aspects;
            _target = target;
            _isSetter = isSetter;
            Instance = instance;
            Location = location;
        }

        public object Instance { get; private set; }

        public LocationInfo Location { get; private set; }

        public int StartIndex { get; private set; }

        /// <summary>
        /// Null for indexers and accessors that are not found on a property: those run unchanged.
        /// </summary>
        public static LocationChain Create(Attribute[] triggers, object instance, MethodBase method, Func<object[], object> target, object[] arguments, bool isSetter)
        {
            if (arguments.Length != (isSetter ? 1 : 0))
                return null;
            Type owner = OpenGeneric.Owner(method, instance);
            LocationInfo location = Locations.GetOrAdd(Tuple.Create(method.MethodHandle, owner.TypeHandle), key => FindLocation(method, owner));
            if (location == null)
                return null;

            var chain = new LocationChain(AspectOrder.ByPriority(triggers), instance, location, target, isSetter);
            Reentry reentry = _reentry;
            if (reentry != null && ReferenceEquals(reentry.Instance, instance) && SameMethod(reentry.Accessor, method))
            {
                _reentry = null;
                chain.StartIndex = reentry.Index;
            }
            return chain;
        }

        /// <summary>
        /// The aspects of the property (and its class) with those put on the accessor itself.
        /// </summary>
        public static Attribute[] WithAccessorAspects(Attribute[] triggers, MethodBase accessor)
        {
            return triggers.Concat(accessor.GetCustomAttributes(typeof(LocationInterceptionAspect), false).Cast<Attribute>()).ToArray();
        }

        /// <summary>
        /// Whether the accessor's property or its class carries location aspects (true for a
        /// method that is no property accessor: it runs unchanged).
        /// </summary>
        public static bool HasOuterAspects(MethodBase accessor, object instance)
        {
            Type owner = OpenGeneric.Owner(accessor, instance);
            LocationInfo location = Locations.GetOrAdd(Tuple.Create(accessor.MethodHandle, owner.TypeHandle), key => FindLocation(accessor, owner));
            return location == null
                || location.PropertyInfo.IsDefined(typeof(LocationInterceptionAspect), false)
                || location.DeclaringType.IsDefined(typeof(LocationInterceptionAspect), false);
        }

        public object GetValue(int index)
        {
            if (_isSetter)
                return CallAccessor(Location.PropertyInfo.GetGetMethod(true), index, null);
            if (index >= _aspects.Length)
                return _target(new object[0]);

            var args = new LocationInterceptionArgs(this, index, null);
            _aspects[index].OnGetValue(args);
            return args.Value;
        }

        public void SetValue(int index, object value)
        {
            if (!_isSetter)
            {
                // In a getter there is no setter target: a property without a setter keeps its value.
                CallAccessor(Location.PropertyInfo.GetSetMethod(true), index, value);
                return;
            }
            if (index >= _aspects.Length)
            {
                _target(new[] { DefaultIfNull(value, Location.LocationType) });
                return;
            }

            var args = new LocationInterceptionArgs(this, index, value);
            _aspects[index].OnSetValue(args);
        }

        public static object DefaultIfNull(object value, Type type)
        {
            if (value == null && type != null && type.IsValueType && type != typeof(void) && !type.ContainsGenericParameters)
                return Activator.CreateInstance(type);
            return value;
        }

        private object CallAccessor(MethodInfo accessor, int index, object value)
        {
            if (accessor == null)
                return null;

            _reentry = new Reentry { Instance = Instance, Accessor = accessor, Index = index };
            try
            {
                return accessor.Invoke(Instance, accessor.ReturnType == typeof(void) ? new[] { value } : new object[0]);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
            finally
            {
                _reentry = null;
            }
        }

        private static LocationInfo FindLocation(MethodBase accessor, Type owner)
        {
            const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            foreach (PropertyInfo property in owner.GetProperties(all))
            {
                if (SameMethod(property.GetGetMethod(true), accessor) || SameMethod(property.GetSetMethod(true), accessor))
                    return new LocationInfo(property);
            }
            return null;
        }

        private static bool SameMethod(MethodBase a, MethodBase b)
        {
            return a != null && b != null && a.MetadataToken == b.MetadataToken && a.Module == b.Module;
        }

        private sealed class Reentry
        {
            public object Instance;
            public MethodBase Accessor;
            public int Index;
        }
    }

    /// <summary>
    /// AspectInjector hands over the open definition of a member of a generic class
    /// (DaoCrudBase`1[T]); the instance's type gives the closed one.
    /// </summary>
    internal static class OpenGeneric
    {
        public static Type Owner(MethodBase method, object instance)
        {
            Type open = method.DeclaringType;
            if (instance == null || !open.ContainsGenericParameters)
                return open;
            for (Type type = instance.GetType(); type != null; type = type.BaseType)
            {
                if (type.IsGenericType && type.GetGenericTypeDefinition() == open)
                    return type;
            }
            return open;
        }

        public static MethodBase Close(MethodBase method, object instance)
        {
            Type owner = Owner(method, instance);
            return owner == method.DeclaringType ? method : MethodBase.GetMethodFromHandle(method.MethodHandle, owner.TypeHandle);
        }
    }

    /// <summary>
    /// Nesting order of the aspects on one member, outer first.
    /// </summary>
    internal static class AspectOrder
    {
        private static readonly ConcurrentDictionary<Type, int> Priorities = new ConcurrentDictionary<Type, int>();
        private static readonly ConcurrentDictionary<Type, Role> Roles = new ConcurrentDictionary<Type, Role>();

        /// <summary>
        /// Lower AspectPriority is outer; equal priorities keep the declaration order.
        /// </summary>
        public static LocationInterceptionAspect[] ByPriority(Attribute[] triggers)
        {
            return triggers.OfType<LocationInterceptionAspect>()
                .OrderBy(x => Priorities.GetOrAdd(x.GetType(), GetPriority))
                .ToArray();
        }

        /// <summary>
        /// An aspect goes outside another when it says Before the other's role, or the other says
        /// After its role (Tracing, then Transaction, then ExceptionHandling in this solution).
        /// Otherwise the declaration order stays.
        /// </summary>
        public static Attribute[] ByRole(Attribute[] triggers)
        {
            var rest = triggers.Where(x => x is OnMethodBoundaryAspect || x is OnExceptionAspect).ToList();
            var result = new List<Attribute>(rest.Count);
            while (rest.Count > 0)
            {
                Attribute next = rest.FirstOrDefault(x => !rest.Any(y => y != x && Precedes(y, x))) ?? rest[0];
                result.Add(next);
                rest.Remove(next);
            }
            return result.ToArray();
        }

        private static bool Precedes(Attribute outer, Attribute inner)
        {
            Role a = Roles.GetOrAdd(outer.GetType(), GetRole);
            Role b = Roles.GetOrAdd(inner.GetType(), GetRole);
            return (b.Name != null && a.Before.Contains(b.Name)) || (a.Name != null && b.After.Contains(a.Name));
        }

        private static int GetPriority(Type type)
        {
            var configuration = type.GetCustomAttributes(typeof(AspectConfigurationAttribute), true).Cast<AspectConfigurationAttribute>().FirstOrDefault();
            return configuration == null ? 0 : configuration.AspectPriority;
        }

        private static Role GetRole(Type type)
        {
            var provide = type.GetCustomAttributes(typeof(ProvideAspectRoleAttribute), true).Cast<ProvideAspectRoleAttribute>().FirstOrDefault();
            var dependencies = type.GetCustomAttributes(typeof(AspectRoleDependencyAttribute), true).Cast<AspectRoleDependencyAttribute>()
                .Where(x => x.Action == AspectDependencyAction.Order).ToList();
            return new Role
            {
                Name = provide == null ? null : provide.Role,
                Before = dependencies.Where(x => x.Position == AspectDependencyPosition.Before).Select(x => x.Role).ToList(),
                After = dependencies.Where(x => x.Position == AspectDependencyPosition.After).Select(x => x.Role).ToList()
            };
        }

        private sealed class Role
        {
            public string Name;
            public List<string> Before;
            public List<string> After;
        }
    }
}
