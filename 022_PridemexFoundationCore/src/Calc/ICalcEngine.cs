using System.Collections.Generic;

namespace Pridemex.Foundation.Core.Calc
{
    /// <summary>
    /// Interface de engine de expressão.
    /// </summary>
    public interface ICalcEngine
    {
        /// <summary>
        /// Raised with the executed script, letting callers log each expression evaluation.
        /// </summary>
        event ExpressionLogEventHandler Log;

        /// <summary>
        /// Parâmetros da expressão.
        /// </summary>
        Dictionary<string, object> Parameters { get; }

        /// <summary>
        /// Funções Disponíveis.
        /// </summary>
        Dictionary<string, object> Functions { get; }

        /// <summary>
        /// Avalia a expressão e retorna o resultado.
        /// </summary>
        /// <param name="expression">Expressão</param>
        /// <returns>Retorna o resultado da expressão.</returns>
        object Evaluate(string expression);

        /// <summary>
        /// Adiciona um parâmetro na expressão.
        /// </summary>
        /// <param name="name">Nome do Parâmetro</param>
        /// <param name="value">Valor do Parâmetro.</param>
        void AddParameter(string name, object value);

        /// <summary>
        /// Adiciona uma função que pode ser utilizada na expressão.
        /// </summary>
        /// <param name="name">Nome da Função</param>
        /// <param name="value">Objeto que implementa a interface ICalcFunction.</param>
        void AddFunction(string name, object value);
    }
}
