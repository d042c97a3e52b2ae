using System;

namespace Pridemex.Foundation.Core.Calc
{
	/// <summary>
	/// Argumentos para o log da expression.
	/// </summary>
	public partial class ExpressionLogEventArgs : EventArgs
	{
		private readonly string _expression;
		private readonly object _value;

		/// <summary>
		/// Construtor Padrão.
		/// </summary>
		public ExpressionLogEventArgs(string expression, object value)
		{
			_expression = expression;
			_value = value;
		}

		/// <summary>
		/// Obtém a expressão.
		/// </summary>
		public string Expression
		{
			get { return _expression; }
		}

		/// <summary>
		/// Obtém o valor calculado pela expressão.
		/// </summary>
		public object Value
		{
			get { return _value; }
		}
	}
}
