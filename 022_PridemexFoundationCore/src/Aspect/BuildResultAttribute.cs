/*
 * Adds one message to the instance's IBuilderResult at each boundary of the target method: Info on
 * entry and on exit, Sucesso on success, and an error on exception. A normal call therefore leaves
 * Info, Sucesso, Info in that order, and a failing call leaves Info, the error, Info. Exceptions
 * are swallowed, and the method returns the default of its return type. Every text comes from
 * GetMessage, so a fixed Message repeats the same text at each boundary.
 */
using Pridemex.Foundation.Core.Log;
using Pridemex.NewFramework;
using PostSharp.Aspects;
using PostSharp.Aspects.Dependencies;
using System;
using System.Reflection;

namespace Pridemex.Foundation.Core.Aspect
{
	[Serializable]
	[ProvideAspectRole("Tracing")]
	[AspectRoleDependency(AspectDependencyAction.Order, AspectDependencyPosition.Before, "Transaction")]
	[AspectRoleDependency(AspectDependencyAction.Order, AspectDependencyPosition.Before, "ExceptionHandling")]
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class BuildResultAttribute : OnMethodBoundaryAspect
	{
		/// <summary>
		/// Template "{0} : {1}" filled with MethodType's description and the method name when no
		/// Message is given.
		/// </summary>
		private static string _messageTrace;
		private EnumAspectMethodTypes _methodType;
		private string _message;

		public string Message
		{
			get
			{
				return this._message;
			}
		}

		/// <summary>
		/// Format arguments applied to Message; they are not used with the trace template.
		/// </summary>
		public object[] MessageArgs { get; set; }

		public EnumAspectMethodTypes MethodType
		{
			get
			{
				return this._methodType;
			}
		}

		static BuildResultAttribute()
		{
			BuildResultAttribute._messageTrace = "{0} : {1}";
		}

		public BuildResultAttribute(EnumAspectMethodTypes methodType)
		{
			this._methodType = methodType;
		}

		public BuildResultAttribute(EnumAspectMethodTypes methodType, string message)
		{
			this._methodType = methodType;
			this._message = message;
		}

		public override void OnEntry(MethodExecutionArgs args)
		{
			IBuilderResult builderResult = args.Instance.CastAs<IBuilderResult>();
			if (builderResult.IsNotNull())
			{
				string message = this.GetMessage(args);
				builderResult.AddMensagem(EnumTipoResultado.Info, message);
			}
			base.OnEntry(args);
		}

		public override void OnException(MethodExecutionArgs args)
		{
			IBuilderResult builderResult = args.Instance.CastAs<IBuilderResult>();
			if (builderResult.IsNotNull())
			{
				// Without a Message the exception object itself is recorded; with one, the
				// formatted text is recorded as Erro.
				if (this.Message.IsEmpty())
				{
					builderResult.AddErro(args.Exception);
				}
				else
				{
					string str1 = this.GetMessage(args);
					builderResult.AddMensagem(EnumTipoResultado.Erro, str1);
				}
			}
			// Return stops the exception from propagating; ReturnValue becomes the default of the
			// declared return type, for example null or 0.
			args.FlowBehavior = FlowBehavior.Return;
			Type returnType = args.Method.CastAs<MethodInfo>().ReturnType;
			args.ReturnValue = Reflector.GetDefaultValue(returnType);
			base.OnException(args);
		}

		public override void OnExit(MethodExecutionArgs args)
		{
			IBuilderResult builderResult = args.Instance.CastAs<IBuilderResult>();
			if (builderResult.IsNotNull())
			{
				string message = this.GetMessage(args);
				builderResult.AddMensagem(EnumTipoResultado.Info, message);
			}
			base.OnExit(args);
		}

		public override void OnSuccess(MethodExecutionArgs args)
		{
			IBuilderResult builderResult = args.Instance.CastAs<IBuilderResult>();
			if (builderResult.IsNotNull())
			{
				string message = this.GetMessage(args);
				builderResult.AddMensagem(EnumTipoResultado.Sucesso, message);
			}
			base.OnSuccess(args);
		}

		private string GetMessage(MethodExecutionArgs args)
		{
			// For example, Message "Item {0}" with MessageArgs {5} gives "Item 5"; an empty
			// Message gives "desc : MethodName".
			return (this.Message.IsNotEmpty() ? this.Message.FormatWith(this.MessageArgs) : BuildResultAttribute._messageTrace.FormatWith(new object[] { EnumExtensions.GetDescription(this._methodType), args.Method.Name }));
		}
	}
}
