/*
 * Writes a log line at each boundary of the target method (entry, exception, exit and success)
 * while AspectSetting.LogEnabled is on. Each line is either the fixed LogMessage or a trace text
 * built by GetMessage from MethodType and the method name. MethodType only shapes that text; it
 * does not choose which of the four events log.
 */
using Pridemex.Foundation.Core.Log;
using Pridemex.NewFramework;
using PostSharp.Aspects;
using PostSharp.Aspects.Dependencies;
using System;

namespace Pridemex.Foundation.Core.Aspect
{
	[Serializable]
	[ProvideAspectRole("Tracing")]
	[AspectRoleDependency(AspectDependencyAction.Order, AspectDependencyPosition.Before, "Transaction")]
	[AspectRoleDependency(AspectDependencyAction.Order, AspectDependencyPosition.Before, "ExceptionHandling")]
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class BuildLogAttribute : OnMethodBoundaryAspect
	{
		/// <summary>
		/// Two-slot template set once by the static constructor: slot 0 takes MethodType's
		/// description and slot 1 the method name, for example "desc : Save".
		/// </summary>
		private static string _messageTrace;
		private EnumAspectMethodTypes _methodType;
		private string _logMessage;

		public string LogMessage
		{
			get
			{
				return this._logMessage;
			}
		}

		public EnumAspectMethodTypes MethodType
		{
			get
			{
				return this._methodType;
			}
		}

		static BuildLogAttribute()
		{
			BuildLogAttribute._messageTrace = "{0} : {1}";
		}

		public BuildLogAttribute()
		{
			// The parameterless form sets OnSucess, which only affects the trace text.
			this._methodType = EnumAspectMethodTypes.OnSucess;
		}

		public BuildLogAttribute(EnumAspectMethodTypes methodType)
		{
			this._methodType = methodType;
		}

		public BuildLogAttribute(EnumAspectMethodTypes methodType, string logMessage)
		{
			this._methodType = methodType;
			this._logMessage = logMessage;
		}

		public override void OnEntry(MethodExecutionArgs args)
		{
			if (AspectSetting.LogEnabled)
			{
				LogHelper.Log(this.GetMessage(args));
			}
			base.OnEntry(args);
		}

		public override void OnException(MethodExecutionArgs args)
		{
			if (AspectSetting.LogEnabled)
			{
				LogHelper.Log(this.GetMessage(args));
			}
			base.OnException(args);
		}

		public override void OnExit(MethodExecutionArgs args)
		{
			if (AspectSetting.LogEnabled)
			{
				// With no LogMessage, exit logs args.Exception instead of the trace text that the
				// other three events write.
				if (this.LogMessage.IsEmpty())
				{
					LogHelper.Log(args.Exception);
				}
				else
				{
					LogHelper.Log(this.GetMessage(args));
				}
			}
			base.OnExit(args);
		}

		public override void OnSuccess(MethodExecutionArgs args)
		{
			if (AspectSetting.LogEnabled)
			{
				LogHelper.Log(this.GetMessage(args));
			}
			base.OnSuccess(args);
		}

		private string GetMessage(MethodExecutionArgs args)
		{
			return (this.LogMessage.IsNotEmpty() ? this.LogMessage : BuildLogAttribute._messageTrace.FormatWith(new object[] { EnumExtensions.GetDescription(this.MethodType), args.Method.Name }));
		}
	}
}
