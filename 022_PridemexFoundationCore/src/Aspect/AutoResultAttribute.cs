/*
 * A PostSharp method-boundary aspect that records a success or failure message on the intercepted
 * instance when that instance is an IBuilderResult. On success it can first commit the unit of
 * work resolved from IoC, and a failed commit goes through the same exception handling. On an
 * exception, when a builder is present, the error is swallowed and the method returns a default
 * for its return type.
 */
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Log;
using Pridemex.Foundation.Core.Resource;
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
	public sealed class AutoResultAttribute : OnMethodBoundaryAspect
	{
		/// <summary>
		/// Backs both Message and MessageSuccess, so the constructor argument and the
		/// MessageSuccess setter change the same value.
		/// </summary>
		private string _message;

		/// <summary>
		/// Format arguments used in the resource lookup and, when that lookup yields nothing,
		/// applied to Message with FormatWith.
		/// </summary>
		public object[] Args { get; set; }

		public string Message
		{
			get
			{
				return this._message;
			}
		}

		public int Priority { get; set; }

		/// <summary>
		/// Success message (the same as the constructor's).
		/// </summary>
		public string MessageSuccess
		{
			get { return this._message; }
			set { this._message = value; }
		}

		/// <summary>
		/// When set, a failure is recorded with this message instead of the exception's.
		/// </summary>
		public string MessageFailure { get; set; }

		/// <summary>
		/// When set, the unit of work is committed after the method succeeds.
		/// </summary>
		public bool AutoCommit { get; set; }

		public AutoResultAttribute()
		{
		}

		public AutoResultAttribute(string sucessMessage)
		{
			this._message = sucessMessage;
		}

		public override void OnException(MethodExecutionArgs args)
		{
			IBuilderResult builderResult = args.Instance.CastAs<IBuilderResult>();
			if (builderResult.IsNotNull())
			{
				if (this.MessageFailure.IsNotEmpty())
				{
					builderResult.AddMensagem(EnumTipoResultado.Erro, this.MessageFailure);
				}
				else
				{
					builderResult.AddErro(args.Exception);
				}
			}
			if (AspectSetting.LogEnabled)
			{
				LogHelper.Log(args.Exception);
			}
			if (builderResult.IsNotNull())
			{
				// Return replaces PostSharp's default rethrow, so the caller gets the default
				// value; without a builder the exception still propagates.
				args.FlowBehavior = FlowBehavior.Return;
				Type returnType = args.Method.CastAs<MethodInfo>().ReturnType;
				args.ReturnValue = Reflector.GetDefaultValue(returnType);
			}
			base.OnException(args);
		}

		public override void OnSuccess(MethodExecutionArgs args)
		{
			if (this.AutoCommit)
			{
				try
				{
					IoC.Resolve<Data.IUnitOfWork>().Commit();
				}
				catch (Exception ex)
				{
					// The commit failure is handled as the method's exception, and returning here
					// keeps a failed commit from also adding a success message.
					args.Exception = ex;
					this.OnException(args);
					return;
				}
			}
			IBuilderResult builderResult = args.Instance.CastAs<IBuilderResult>();
			if (builderResult.IsNotNull())
			{
				string str = this.GetMessage();
				builderResult.AddMensagem(EnumTipoResultado.Sucesso, str);
			}
			base.OnSuccess(args);
		}

		/// <summary>
		/// Falls back from the resource text for Message to Message itself (formatted when Args has
		/// items), then to ResourceMessages.Success.
		/// </summary>
		private string GetMessage()
		{
			string str = string.Empty;
			if (this.Message.IsNotEmpty())
			{
				str = ResourceHelper.GetMessage(this.Message, this.Args);
				if (str.IsEmpty())
				{
					str = this.Args.HasItems() ? this.Message.FormatWith(this.Args) : this.Message;
				}
			}
			if (str.IsEmpty())
			{
				str = ResourceMessages.Success;
			}
			return str;
		}
	}
}
