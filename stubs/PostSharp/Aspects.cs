// Stand-in replacement for the PostSharp aspect framework: the aspect base classes and their
// argument types, written from this solution's callers. The weaving is done at build time by
// AspectInjector (see Weaving.cs): the [Injection] on each base class makes every derived aspect
// attribute a trigger.
using System;
using System.Reflection;
using AspectInjector.Broker;

namespace PostSharp.Aspects
{
    /// <summary>
    /// What happens after a hook returns: Default goes on (after OnException: rethrows),
    /// Continue and Return leave the method with ReturnValue, RethrowException rethrows the
    /// original exception, ThrowException throws args.Exception (which the aspect may have
    /// replaced).
    /// </summary>
    public enum FlowBehavior
    {
        Default,
        Continue,
        Return,
        ThrowException,
        RethrowException
    }

    /// <summary>
    /// Passed to CompileTimeInitialize; it carries nothing here.
    /// </summary>
    public class AspectInfo
    {
    }

    public class MethodExecutionArgs
    {
        public MethodExecutionArgs(object instance, object[] arguments)
        {
            Instance = instance;
            Arguments = arguments;
        }

        /// <summary>
        /// Target instance, null for a static method.
        /// </summary>
        public object Instance { get; private set; }

        /// <summary>
        /// The method's arguments, as passed to the body.
        /// </summary>
        public object[] Arguments { get; private set; }

        public MethodBase Method { get; set; }

        public object ReturnValue { get; set; }

        public Exception Exception { get; set; }

        public FlowBehavior FlowBehavior { get; set; }

        /// <summary>
        /// Free slot kept from OnEntry to OnExit of one call of one aspect.
        /// </summary>
        public object MethodExecutionTag { get; set; }
    }

    /// <summary>
    /// Runs OnEntry before the body, OnSuccess after a normal return, OnException when the body
    /// throws (FlowBehavior decides what follows) and OnExit in every case. On a class it applies
    /// to the class's methods.
    /// </summary>
    [Injection(typeof(MethodAspectRunner), Inherited = true)]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
    public abstract class OnMethodBoundaryAspect : Attribute
    {
        /// <summary>
        /// Called with the target method before the aspect's first hook of each call.
        /// </summary>
        public virtual void CompileTimeInitialize(MethodBase method, AspectInfo aspectInfo)
        {
        }

        public virtual void OnEntry(MethodExecutionArgs args)
        {
        }

        public virtual void OnSuccess(MethodExecutionArgs args)
        {
        }

        public virtual void OnException(MethodExecutionArgs args)
        {
        }

        public virtual void OnExit(MethodExecutionArgs args)
        {
        }
    }

    /// <summary>
    /// Only OnException, with the same FlowBehavior rules as OnMethodBoundaryAspect.
    /// </summary>
    [Injection(typeof(MethodAspectRunner), Inherited = true)]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
    public abstract class OnExceptionAspect : Attribute
    {
        public virtual void OnException(MethodExecutionArgs args)
        {
        }
    }

    /// <summary>
    /// Intercepts a property's get and set; put on a get or set accessor, that accessor only. On a
    /// field, the field's reads and writes (the build step makes it a property). On a class it
    /// applies to the class's properties.
    /// </summary>
    [Injection(typeof(LocationAspectRunner), Inherited = true)]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public abstract class LocationInterceptionAspect : Attribute
    {
        public virtual void OnGetValue(LocationInterceptionArgs args)
        {
            args.ProceedGetValue();
        }

        public virtual void OnSetValue(LocationInterceptionArgs args)
        {
            args.ProceedSetValue();
        }
    }

    /// <summary>
    /// The intercepted property.
    /// </summary>
    public sealed class LocationInfo
    {
        public LocationInfo(PropertyInfo propertyInfo)
        {
            PropertyInfo = propertyInfo;
        }

        public PropertyInfo PropertyInfo { get; private set; }

        public string Name
        {
            get { return PropertyInfo.Name; }
        }

        public Type LocationType
        {
            get { return PropertyInfo.PropertyType; }
        }

        public Type DeclaringType
        {
            get { return PropertyInfo.DeclaringType; }
        }
    }

    /// <summary>
    /// One aspect's view of a get or set. ProceedGetValue/ProceedSetValue pass to the next inner
    /// aspect, and from the innermost one to the property itself.
    /// </summary>
    public class LocationInterceptionArgs
    {
        private readonly LocationChain _chain;
        private readonly int _index;

        internal LocationInterceptionArgs(LocationChain chain, int index, object value)
        {
            _chain = chain;
            _index = index;
            Value = value;
        }

        public object Instance
        {
            get { return _chain.Instance; }
        }

        public LocationInfo Location
        {
            get { return _chain.Location; }
        }

        /// <summary>
        /// Declaring type's full name, a dot and the property name.
        /// </summary>
        public string LocationFullName
        {
            get { return Location.DeclaringType.FullName + "." + Location.Name; }
        }

        public object Value { get; set; }

        /// <summary>
        /// Reads through the inner aspects into Value.
        /// </summary>
        public void ProceedGetValue()
        {
            Value = _chain.GetValue(_index + 1);
        }

        /// <summary>
        /// Writes Value through the inner aspects. Called while getting, it goes through the
        /// property's setter (when there is one) and the aspects inside this one.
        /// </summary>
        public void ProceedSetValue()
        {
            _chain.SetValue(_index + 1, Value);
        }
    }
}
