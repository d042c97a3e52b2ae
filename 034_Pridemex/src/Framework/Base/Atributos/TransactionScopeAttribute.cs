using System;
using System.Transactions;
using PostSharp.Aspects;
using PostSharp.Aspects.Dependencies;

namespace Pridemex.Framework.Base.Atributos
{
	/// <summary>
	/// Atributo que coloca os métodos para serem transacionadas.
	/// </summary>
	[Serializable]
	[AspectRoleDependency(AspectDependencyAction.Order, AspectDependencyPosition.After, "ExceptionHandling")]
	[ProvideAspectRole("Transaction")]
	public sealed class TransactionScopeAttribute : OnMethodBoundaryAspect
	{
		private TimeSpan Timeout;

		public TransactionScopeAttribute()
		{
		}

		public TransactionScopeAttribute(
			 int hora,
			      int minuto,
			    int segundo)
		{
			this.Timeout = new TimeSpan(hora, minuto, segundo);
		}

		/// <summary>
		/// Método que inicia o Scopo de transação.
		/// </summary>
		/// <param name="args">Parâmetros de entrada da Camada Facade    .</param>
		public override void OnEntry(MethodExecutionArgs args)
		{
			if (this.Timeout != default(TimeSpan))
				args.MethodExecutionTag = new TransactionScope(TransactionScopeOption.Required, this.Timeout);
			else
				args.MethodExecutionTag = new TransactionScope();
		}

		/// <summary>
		/// método de controle se o resultado foi com sucesso ou não.
		/// </summary>
		/// <param name="args"></param>
		public override void OnExit(MethodExecutionArgs args)
		{
			TransactionScope ts = args.MethodExecutionTag as TransactionScope;

      if (args.ReturnValue is Resultado)
      {
        if (((Resultado)args.ReturnValue).Status == StatusResultado.SUCESSO)
          ts.Complete();
      }
      else if (args.Exception == null)
      {
        ts.Complete();
      }
      
			ts.Dispose();
		}

	}

}
