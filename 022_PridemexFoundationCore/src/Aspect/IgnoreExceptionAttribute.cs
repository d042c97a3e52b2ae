/*
 * Suppresses exceptions thrown by the decorated member, as a PostSharp exception aspect ordered
 * after the Transaction and Tracing aspects. With no type list, every exception is suppressed and
 * execution continues. With a type list, only exceptions whose runtime type exactly equals a
 * listed type are suppressed. When ReturnDefaultValue is set, a matched exception instead makes
 * the method return the default value of its declared return type.
 */
using System;
using System.Linq;
using Pridemex.NewFramework;
using PostSharp.Aspects;
using PostSharp.Aspects.Dependencies;
using PostSharp.Extensibility;

namespace Pridemex.Foundation.Core.Aspect
{
 [Serializable]
 [ProvideAspectRole("ExceptionHandling")]
 [AspectRoleDependency(AspectDependencyAction.Order, AspectDependencyPosition.After, "Transaction")]
 [AspectRoleDependency(AspectDependencyAction.Order, AspectDependencyPosition.After, "Tracing")]
 [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field)]
 public sealed class IgnoreExceptionAttribute : OnExceptionAspect
 {
  private Type[] _ignoreExceptionTypes;

  public IgnoreExceptionAttribute()
  {}

  public IgnoreExceptionAttribute(params Type[] ignoreExceptionTypes)
  {
   _ignoreExceptionTypes = ignoreExceptionTypes;
  }

  public bool ReturnDefaultValue { get; set; }

  public Type[] IgnoreExceptionTypes
  {
   get { return _ignoreExceptionTypes; }
  }

  public override void OnException(MethodExecutionArgs args)
  {
   var typeEx = args.Exception.GetType();
   
   // The parameterless constructor leaves the list null, so every exception matches. Otherwise the
   // match is by exact type, so listing IOException still lets a FileNotFoundException propagate.
   var ignore = IgnoreExceptionTypes.IsNull() || IgnoreExceptionTypes.Any(x => x.Equals(typeEx));
   if (ignore)
    args.FlowBehavior = FlowBehavior.Continue;

   // This check applies only to matched exceptions, so Return replaces Continue for those alone.
   if (ReturnDefaultValue && ignore)
   {
    args.FlowBehavior = FlowBehavior.Return;
    var returnType = args.Method.CastAs<System.Reflection.MethodInfo>().ReturnType;
    args.ReturnValue = Reflector.GetDefaultValue(returnType);
   }

   base.OnException(args);
  }
 }
}
