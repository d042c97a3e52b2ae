using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core.Calc
{
    /// <summary>
    /// Metodos de apoio ao calculo.
    /// </summary>
    public static class CalcHelper
    {
        /// <summary>
        /// Adiciona um parametro na engine.
        /// </summary>
        /// <param name="e">Engine de calculo.</param>
        /// <param name="key">Chave do parametro.</param>
        /// <param name="value">Valor do parametro.</param>
        public static void AddParameter(this ICalcEngine e, object key, object value)
        {
            e.AddParameter(key.AsString(), value);
        }

        /// <summary>
        /// Adiciona uma função na engine.
        /// </summary>
        /// <param name="e">Engine de calculo.</param>
        /// <param name="key">Chave da função.</param>
        /// <param name="value">Função a ser persistida.</param>
        public static void AddFunction(this ICalcEngine e, object key, ICalcFunction value)
        {
            e.AddFunction(key.AsString(), value);
        }


        /// <summary>
        /// Transforma uma string em formato de parametro.
        /// </summary>
        /// <param name="value">Valor a ser transformado.</param>
        public static string ParseStringToParam(this string value)
        {
            return value.AsString().RemoveAcents().Replace(" ", "_").ToUpper();
        }

        /// <summary>
        /// Transforma um parametro em uma string.
        /// </summary>
        /// <param name="value">Valor a ser transformado.</param>
        public static string ParseParamToString(this string value)
        {
            return value.AsString().Replace("_", " ");
        }


        /// <summary>
        /// Uni duas engines dentro da ref engine.
        /// </summary>
        /// <param name="e">Engine de calculo.</param>
        /// <param name="other">Engine a ser unida.</param>
        public static void Join(this ICalcEngine e, ICalcEngine other)
        {
            // Se existe engine.
            if (other.IsNotNull())
            {
                // Adiciona as funções.
                e.Functions.AddRange(other.Functions);

                // Adiciona os parametros.
                e.Parameters.AddRange(other.Parameters);
            }
        }
    }
}
