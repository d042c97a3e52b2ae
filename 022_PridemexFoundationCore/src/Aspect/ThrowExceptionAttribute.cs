/*
 * Rethrows every exception raised by the target. When CatchExceptionTypes is null or lists the
 * exception's exact type, the exception is first replaced by a new NewExceptionType, or by
 * Exception when none is set, built with Message. The role attributes order this aspect after
 * Transaction and Tracing.
 */
using Pridemex.NewFramework;
using PostSharp.Aspects;
using PostSharp.Aspects.Dependencies;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pridemex.Foundation.Core.Aspect
{
	[Serializable]
	[ProvideAspectRole("ExceptionHandling")]
	[AspectRoleDependency(AspectDependencyAction.Order, AspectDependencyPosition.After, "Transaction")]
	[AspectRoleDependency(AspectDependencyAction.Order, AspectDependencyPosition.After, "Tracing")]
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class ThrowExceptionAttribute : OnExceptionAspect
	{
		private string _message;

		private Type _newExceptionType;

		private Type[] _catchExceptionType;

		public Type[] CatchExceptionTypes
		{
			get
			{
				return this._catchExceptionType;
			}
		}

		public string Message
		{
			get
			{
				return this._message;
			}
		}

		public Type NewExceptionType
		{
			get
			{
				return this._newExceptionType;
			}
		}

		public ThrowExceptionAttribute(string message)
		{
			this._message = message;
		}

		public ThrowExceptionAttribute(Type newExceptionType, string message)
		{
			this._message = message;
			this._newExceptionType = newExceptionType;
		}

		public ThrowExceptionAttribute(Type newExceptionType, string message, params Type[] catchExceptionTypes)
		{
			this._message = message;
			this._newExceptionType = newExceptionType;
			this._catchExceptionType = catchExceptionTypes;
		}

		public override void OnException(MethodExecutionArgs args)
		{
			Type type = args.Exception.GetType();
			// The match uses exact type equality, so a subclass of a listed type is not replaced.
			// For example, listing ArgumentException leaves an ArgumentNullException as it is,
			// although it is still rethrown.
			if (this.CatchExceptionTypes.IsNull() || ((IEnumerable<Type>)this.CatchExceptionTypes).Any<Type>((Type x) => x.Equals(type)))
			{
				Type newExceptionType = (this.NewExceptionType.IsNull() ? typeof(Exception) : this.NewExceptionType);
				// Message is passed as the single constructor argument, so the chosen exception
				// type needs a constructor that accepts it.
				args.Exception = Reflector.CreateInstance(newExceptionType, new object[] { this.Message }).CastAs<Exception>();
			}
			// ThrowException rethrows args.Exception, whether or not it was replaced above.
			args.FlowBehavior = FlowBehavior.ThrowException;
			base.OnException(args);
		}
	}
}
