using System;
using Pridemex.NewFramework;
using Jace;

namespace Pridemex.Foundation.Core.Calc
{
    /// <summary>
    /// Calcula uma expretion.
    /// </summary>
    [Serializable]
    public class JaceCalcAdapter : BaseEngine, ICalcEngine
    {
        [NonSerialized]
        private CalculationEngine _builder;

        /// <summary>
        /// Evento de log da expressão.
        /// </summary>
        public event ExpressionLogEventHandler Log;

        /// <summary>
        /// Construtor Padrão.
        /// </summary>
        public JaceCalcAdapter()
        {

        }

        #region Overrides de BaseEngine.

        /// <summary>
        /// Calcula a expressão passada.
        /// </summary>
        /// <param name="expression">Expressão a ser calculada.</param>
        /// <returns>Retorna o resultado da expressão.</returns>
        public override object Evaluate(string expression)
        {
            // Carrega configurações.
            LoadConfig();

            // Limpa a expressão.
            expression = ClearExpression(expression);

            // Calcula.
            double result = _builder.Calculate(expression);

            return result;
        }

        /// <summary>
        /// Carrega a configuração de parametros e funções para o motor de calculo da engine.
        /// </summary>
        private void LoadConfig()
        {
            // Cria os registros.
            _builder = new CalculationEngine();

            // Adiciona os parametros.
            foreach (var parameter in Parameters)
            {
                _builder.AddConstant(parameter.Key, parameter.Value.AsDouble());
            }

            // Adiciona as funções.
            foreach (var function_item in Functions)
            {
                var func = (function_item.Value as ICalcFunction);

                if (func.IsNotNull())
                {
                    _builder.AddFunction(function_item.Key, x => func.Eval(x).AsDouble());
                }
            }
        }

        /// <summary>
        /// Limpa a expressão a ser calculada.
        /// </summary>
        /// <remarks><para>Substitui do padrão da engine, para que permita o uso de colchetes.</para></remarks>
        /// <param name="expression">Expressão a ser calculada.</param>
        /// <returns>Retorna a expressão limpa.</returns>
        protected override string ClearExpression(string expression)
        {
            foreach (var function_item in Functions)
            {
                expression = expression.Replace(function_item.Key + "()", function_item.Key + "(0)");
            }

            return base.ClearExpression(expression);
        }

        #endregion
    }
}
