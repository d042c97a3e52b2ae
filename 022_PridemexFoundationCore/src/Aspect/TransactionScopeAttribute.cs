/*
 * Runs the target method inside a System.Transactions TransactionScope, opened on entry only while
 * AspectSetting.TransactionEnabled is on. The scope uses the configured option, timeout and
 * isolation level and is kept in MethodExecutionTag for the same call. OnSuccess completes the
 * scope and OnExit disposes it. A scope disposed without Complete, as on the exception path, rolls
 * back. The role attributes order this aspect after Tracing and before ExceptionHandling.
 */
using Pridemex.NewFramework;
using PostSharp.Aspects;
using PostSharp.Aspects.Dependencies;
using System;
using System.Transactions;

namespace Pridemex.Foundation.Core.Aspect
{
	[Serializable]
	[ProvideAspectRole("Transaction")]
	[AspectRoleDependency(AspectDependencyAction.Order, AspectDependencyPosition.After, "Tracing")]
	[AspectRoleDependency(AspectDependencyAction.Order, AspectDependencyPosition.Before, "ExceptionHandling")]
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class TransactionScopeAttribute : OnMethodBoundaryAspect
	{
		/// <summary>
		/// Constructors that omit the option leave Required, the enum's zero value; those without
		/// an isolation argument leave IsolationLevel at Serializable, its zero value.
		/// </summary>
		private TransactionScopeOption _scopeOption;

		private TimeSpan _scopeTimeout;

		private IsolationLevel _isolationLevel;

		public IsolationLevel IsolationLevel
		{
			get
			{
				return this._isolationLevel;
			}
		}

		public TransactionScopeOption ScopeOption
		{
			get
			{
				return this._scopeOption;
			}
		}

		public TimeSpan ScopeTimeout
		{
			get
			{
				return this._scopeTimeout;
			}
		}

		public TransactionScopeAttribute()
		{
            // Only this constructor and the option-only one default to five minutes; the others
            // take the timeout from their arguments.
            this._scopeTimeout = TimeSpan.FromMinutes(5);
		}

		public TransactionScopeAttribute(TransactionScopeOption scopeOption)
		{
			this._scopeOption = scopeOption;
            this._scopeTimeout = TimeSpan.FromMinutes(5);
		}

		/// <summary>
		/// Ticks are 100 ns each, so 10,000,000 gives one second; the ticks constructor further
		/// down builds the same value.
		/// </summary>
		public TransactionScopeAttribute(long ticksScopeTimeout)
		{
			this._scopeTimeout = TimeSpan.FromTicks(ticksScopeTimeout);
		}

		public TransactionScopeAttribute(string scopeTimeout)
		{
			this._scopeTimeout = TimeSpan.Parse(scopeTimeout);
		}

		/// <summary>
		/// For example (0, 2, 30) gives two and a half minutes.
		/// </summary>
		public TransactionScopeAttribute(int hours, int minutes, int seconds)
		{
			this._scopeTimeout = new TimeSpan(hours, minutes, seconds);
		}

		public TransactionScopeAttribute(TransactionScopeOption scopeOption, long ticksScopeTimeout)
		{
			this._scopeOption = scopeOption;
			this._scopeTimeout = new TimeSpan(ticksScopeTimeout);
		}

		public TransactionScopeAttribute(TransactionScopeOption scopeOption, string scopeTimeout)
		{
			this._scopeOption = scopeOption;
			this._scopeTimeout = TimeSpan.Parse(scopeTimeout);
		}

		public TransactionScopeAttribute(TransactionScopeOption scopeOption, int hours, int minutes, int seconds, IsolationLevel isolationLevel)
		{
			this._isolationLevel = isolationLevel;
			this._scopeOption = scopeOption;
			this._scopeTimeout = new TimeSpan(hours, minutes, seconds);
		}

		public override void OnEntry(MethodExecutionArgs args)
		{
			if (AspectSetting.TransactionEnabled)
			{
				TransactionOptions transactionOption = new TransactionOptions()
				{
					Timeout = this.ScopeTimeout,
					IsolationLevel = this.IsolationLevel
				};
				// The scope is stored per call so OnSuccess and OnExit of the same execution can
				// reach it.
				args.MethodExecutionTag = new TransactionScope(this.ScopeOption, transactionOption);
			}
			base.OnEntry(args);
		}

		public override void OnExit(MethodExecutionArgs args)
		{
			TransactionScope methodExecutionTag = args.MethodExecutionTag.CastAs<TransactionScope>();
			if (methodExecutionTag.IsNotNull())
			{
				// Dispose commits if Complete ran in OnSuccess, and otherwise rolls back.
				methodExecutionTag.Dispose();
			}
		}

		public override void OnSuccess(MethodExecutionArgs args)
		{
			TransactionScope methodExecutionTag = args.MethodExecutionTag.CastAs<TransactionScope>();
			if (methodExecutionTag.IsNotNull())
			{
				methodExecutionTag.Complete();
			}
			base.OnSuccess(args);
		}
	}
}
