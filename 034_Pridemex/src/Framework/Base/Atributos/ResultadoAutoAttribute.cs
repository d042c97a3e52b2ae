using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using PostSharp.Aspects;
using PostSharp.Aspects.Dependencies;

namespace Pridemex.Framework.Base.Atributos
{
	/// <summary>
	/// Atributo que coloca os são tratados pelos Resultado
	/// </summary>
	[Serializable]
	[AspectRoleDependency(AspectDependencyAction.Order, AspectDependencyPosition.Before, "Transaction")]
	[ProvideAspectRole("ExceptionHandling")]
	public sealed class ResultadoAutoAttribute : OnMethodBoundaryAspect
	{
		public Type Tipo;
		private MethodInfo mi;
		public Type Classe;
		private string mensagemSucesso;
		private string mensagemVazio;

		/// <summary>
		/// Recupera ou Define a mensagem de Sucesso.
		/// </summary>
		public string MensagemSucesso { get { return mensagemSucesso; } set { mensagemSucesso = value; } }

		/// <summary>
		/// Recupera ou Define a mensagem de Vazio.
		/// </summary>
		public string MensagemVazio { get { return mensagemVazio; } set { mensagemVazio = value; } }

		/// <summary>
		/// Método de inicialização em tempo de compilação.
		/// </summary>
		/// <param name="method">Método a ser compilado.</param>
		/// <param name="aspectInfo">Informações do aspecto</param>
		public override void CompileTimeInitialize(MethodBase method, AspectInfo aspectInfo)
		{
			mi = method as MethodInfo;
			Tipo = (mi == null) ? null : mi.ReturnType;
		}

		/// <summary>
		/// Método de tratativa do retorno do método do aspecto (ResultadoAuto), se resultado nulo trata,
		/// senão trata os resultados do tipo de retorno do aspecto.
		/// </summary>
		/// <param name="args">parâmetros do método a ser executado com aspecto.</param>
		public override void OnSuccess(MethodExecutionArgs args)
		{
			Resultado result;
			if (args.ReturnValue == null)
			{
				// Processamento sem erro porém não foi retornado resultados.
				MethodInfo metodo = args.Method as MethodInfo;
				Type tipoRetorno = (metodo == null) ? null : metodo.ReturnType;
				result = (tipoRetorno != null && tipoRetorno != typeof(Resultado) && typeof(Resultado).IsAssignableFrom(tipoRetorno))
					? (Resultado)System.Activator.CreateInstance(tipoRetorno)
					: new Resultado();
				result.Status = StatusResultado.SUCESSO;
				if (!string.IsNullOrEmpty(this.MensagemVazio))
				{ this.AddMensagem(result, Resultado.Mensagem.StatusMensagem.OK, this.MensagemVazio); }
				else if (!string.IsNullOrEmpty(this.MensagemSucesso))
				{ this.AddMensagem(result, Resultado.Mensagem.StatusMensagem.OK, this.MensagemSucesso); }

				args.ReturnValue = result;
			}
			else if (args.ReturnValue is Resultado)
			{
				result = (Resultado)args.ReturnValue;
				if (result.Item == null || ((result.Item is ICollection) && ((ICollection)result.Item).Count <= 0))
				{
					if (result.Status == StatusResultado.SUCESSO)
					{
						if (result.Mensagens.Count == 0)
						{
							// coloca no resultado a mensagem de vazio se for o caso, ou de sucesso se esta 
							// estiver setada
							if (!string.IsNullOrEmpty(this.MensagemSucesso))
							{ this.AddMensagem(result, Resultado.Mensagem.StatusMensagem.OK, this.MensagemSucesso); }
						}
					}
				}
        if (result.Mensagens.Count <= 0)
        {
          if (!string.IsNullOrEmpty(this.MensagemSucesso))
            this.AddMensagem(result, Resultado.Mensagem.StatusMensagem.OK, this.MensagemSucesso);
        }
			}
		}

		/// <summary>
		/// Método para adicionar uma mensagem no Resultado.
		/// </summary>
		/// <param name="result">Resultado em questão</param>
		/// <param name="statusMensagem">Status da mensagem [OK, Erro, Atenção]</param>
		/// <param name="resName">Texto da mensagem</param>
		/// <param name="args">Argumento da mensagem</param>
		private void AddMensagem(Resultado result, Resultado.Mensagem.StatusMensagem statusMensagem, string resName, params string[] args)
		{
			result.AddResMensagem(statusMensagem, resName, args);
		}

		/// <summary>
		/// Método de tratar erro.
		/// </summary>
		/// <param name="args">Parâmetros do método a ser executado com aspecto.</param>
		public override void OnException(MethodExecutionArgs args)
		{
			string message;
      message = args.Exception.Message;

			if (!(args.ReturnValue != null && ((Resultado)args.ReturnValue).Status == StatusResultado.FALHA))
			{
				Resultado result = null;
				if (this.Tipo == null)
				{ result = new Resultado(); }
				else
				{
          MethodInfo methodInfo = args.Method as MethodInfo;
          if (methodInfo != null)
          {
            Type retorno = methodInfo.ReturnType;

            if (retorno.IsGenericType)
            {
              Type baseClassRetorno = retorno.GetGenericTypeDefinition();
              Type[] argsRetorno = retorno.GetGenericArguments();

              var resultadoType = baseClassRetorno.MakeGenericType(argsRetorno);

              result = (Resultado)System.Activator.CreateInstance(resultadoType);
            }
          }
				}
				result = result ?? new Resultado();
				result.StackTrace = args.Exception.StackTrace;
				this.AddMensagem(result, Resultado.Mensagem.StatusMensagem.ERRO, "ExcecaoNaoTratada", message);
        result.Status = StatusResultado.FALHA;
				args.ReturnValue = result;
			}
			args.FlowBehavior = FlowBehavior.Return;
		}

	}

}
