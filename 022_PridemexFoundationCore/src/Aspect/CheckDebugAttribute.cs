using System;
using System.Diagnostics;
using PostSharp.Aspects;
using PostSharp.Aspects.Dependencies;

namespace Pridemex.Foundation.Core.Aspect
{
	/// <summary>
	/// Atributo criado para apoio em debug da aplicação.
	/// </summary>
	[Serializable]
    [AspectRoleDependency(AspectDependencyAction.Order, AspectDependencyPosition.Before, StandardRoles.Transaction)]
	[AspectRoleDependency(AspectDependencyAction.Order, AspectDependencyPosition.Before, StandardRoles.ExceptionHandling)]
	[AspectRoleDependency(AspectDependencyAction.Order, AspectDependencyPosition.Before, StandardRoles.Tracing)]
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class CheckDebugAttribute : OnMethodBoundaryAspect
	{
		private readonly object _returnValue;

		/// <summary>
		/// Cria uma nova instancia deste atributo.
		/// </summary>
		public CheckDebugAttribute()
		{

		}

		/// <summary>
		/// Cria uma nova instancia deste atributo.
		/// </summary>
		public CheckDebugAttribute(object returnValue)
		{
			_returnValue = returnValue;
		}

		/// <summary>
		/// Valor de retorno quando o depurador estiver anexado.
		/// </summary>
		public object ReturnValue
		{
			get { return _returnValue; }
		}

		/// <summary>
		/// Metodo que interrompe a execução do methodo caso o depurador esteja anexado.
		/// </summary>
		/// <param name="args">Parametros de execução.</param>
		public override void OnEntry(MethodExecutionArgs args)
		{
            // Se o depurador estiver anexado a aplicação.
            if (Debugger.IsAttached)
            {
                // Interrompe o fluxo e ofuscar o resultado.
                args.FlowBehavior = FlowBehavior.Return;
                args.ReturnValue = ReturnValue;
            }

			// Continua com a execução do metodo.
			base.OnEntry(args);
		}
	}
}
