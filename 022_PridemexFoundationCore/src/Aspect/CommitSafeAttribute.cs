/*
 * Commits the target repository after the decorated method returns normally, as a PostSharp
 * boundary aspect ordered after Tracing and before ExceptionHandling. OnEntry stores the result of
 * AspectSetting.Block in the execution tag, OnException sets that tag to true, and OnExit calls
 * AspectSetting.Unblock only when the tag is true.
 */
using System;
using System.Linq.Expressions;
using Pridemex.NewFramework;
using PostSharp.Aspects;
using PostSharp.Aspects.Dependencies;
using PostSharp.Extensibility;

namespace Pridemex.Foundation.Core.Aspect
{
 [Serializable]
 [ProvideAspectRole("Transaction")]
 [AspectRoleDependency(AspectDependencyAction.Order, AspectDependencyPosition.After, "Tracing")]
 [AspectRoleDependency(AspectDependencyAction.Order, AspectDependencyPosition.Before, "ExceptionHandling")]
 [AttributeUsage(AttributeTargets.Method)]
 public sealed class CommitSafeAttribute : OnMethodBoundaryAspect
 {
  public CommitSafeAttribute()
  {}

  public override void OnEntry(MethodExecutionArgs args)
  {
   args.Instance.Must(x => x.IsAssignableTo<Data.IEntityRepository>(), "Instance must implement IEntityRepository interface.");
   // Starting the tag at false means OnExit skips Unblock unless the tag is later set to true.
   args.MethodExecutionTag = false;

   lock (AspectSetting.Locker)
   {
    args.MethodExecutionTag = AspectSetting.Block();
   }

   base.OnEntry(args);
  }

  public override void OnSuccess(MethodExecutionArgs args)
  {
   // This cast relies on the interface check already done in OnEntry.
   var repository = args.Instance.CastAs<Data.IEntityRepository>();
   repository.Commit();
   base.OnSuccess(args);
  }

  public override void OnException(MethodExecutionArgs args)
  {
   args.MethodExecutionTag = true;
   base.OnException(args);
  }

  public override void OnExit(MethodExecutionArgs args)
  {
   if (Equals(true, args.MethodExecutionTag))
    AspectSetting.Unblock();

   base.OnExit(args);
  }
 }
}
