using Pridemex.NewFramework;
using System.Collections.Generic;

namespace Pridemex.Foundation.Core.Calc
{
	/// <summary>
	/// Classe base para implementar a interface <see cref="ICalcEngine"/>.
	/// </summary>
	public class BaseEngine
	{
		private readonly Dictionary<string, object> _parameters;
		private readonly Dictionary<string, object> _functions;

		/// <summary>
		/// Construtor Padrão.
		/// </summary>
		public BaseEngine()
		{
			_parameters = new Dictionary<string, object>();
			_functions = new Dictionary<string, object>();
		}

		/// <summary>
		/// Obtém os parametros da engine.
		/// </summary>
		public Dictionary<string, object> Parameters
		{
			get { return _parameters; }
		}

		/// <summary>
		/// Obtém as funções da engine.
		/// </summary>
		public Dictionary<string, object> Functions
		{
			get { return _functions; }
		}			

		#region Metodos Publicos.

		/// <summary>
		/// Calcula uma expressão.
		/// </summary>
		/// <param name="expression">Expressão a ser calculada.</param>
		public virtual object Evaluate(string expression)
		{
			return null;
		}

		/// <summary>
		/// Adiciona um parametro a engine.
		/// </summary>
		/// <param name="name">Nome do parametro.</param>
		/// <param name="value">Valor do parametro.</param>
		public virtual void AddParameter(string name, object value)
		{
			_parameters.TrySetValue(name.ToUpper(), value);
		}

		/// <summary>
		/// Adiciona uma função a engine.
		/// </summary>
		/// <param name="name">Nome da função.</param>
		/// <param name="value">Função a ser utilizada.</param>
		public virtual void AddFunction(string name, object value)
		{
			_functions.TrySetValue(name, value);
		}

		/// <summary>
		/// Limpa a expressão a ser compilada e executada.
		/// </summary>
		/// <param name="expression">Expressão.</param>
		/// <returns>Expressão limpa.</returns>
		protected virtual string ClearExpression(string expression)
		{
			return expression.Replace("[", "").Replace("]", "");
		}

		#endregion
	}
}
