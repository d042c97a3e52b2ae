using System;
using Pridemex.NewFramework;
using ExpressionEvaluator;

namespace Pridemex.Foundation.Core.Calc
{
    /// <summary>
    /// Calcula uma expretion.
    /// </summary>
    [Serializable]
    public class ExpressionEvaluatorAdapter : BaseEngine, ICalcEngine
    {
        [NonSerialized]
        private TypeRegistry _register;

        [NonSerialized]
        private CompiledExpression _builder;

        /// <summary>
        /// Evento de log da expressão.
        /// </summary>
        public event ExpressionLogEventHandler Log;

        /// <summary>
        /// Construtor Padrão.
        /// </summary>
        public ExpressionEvaluatorAdapter()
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

            // Cria o objeto de calculo.
            _builder = new CompiledExpression(expression) {TypeRegistry = _register};

            // Calcula.
            object result = _builder.Eval();

            return result;
        }

        /// <summary>
        /// Carrega a configuração de parametros e funções para o motor de calculo da engine.
        /// </summary>
        private void LoadConfig()
        {
            // Cria os registros.
            _register = new TypeRegistry();

            // Adiciona os parametros.
            foreach (var parameter in Parameters)
            {
                var value = new Parameter() {Val = parameter.Value.AsDouble()};

                _register.RegisterSymbol(parameter.Key, value);
            }

            // Adiciona as funções.
            foreach (var function in Functions)
            {
                _register.RegisterSymbol(function.Key, function.Value);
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
            foreach (var function in Functions)
            {
                expression = expression.Replace(function.Key + "(", function.Key + ".Eval(");
            }

            foreach (var param in Parameters)
            {
                expression = expression.Replace(param.Key + "]", param.Key + ".Val");
            }

            return base.ClearExpression(expression);
        }

        #endregion


        private class Parameter
        {
            public double Val { get; set; }
        }
    }
}
