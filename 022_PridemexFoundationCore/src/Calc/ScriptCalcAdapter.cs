using System;
using Pridemex.NewFramework;
using MSScriptControl;
using ScriptControl = MSScriptControl.ScriptControl;

namespace Pridemex.Foundation.Core.Calc
{
    /// <summary>
    /// Calcula uma expretion.
    /// </summary>
    [Serializable]
    public class ScriptCalcAdapter : BaseEngine, ICalcEngine
    {
        private IScriptControl _builder;

        /// <summary>
        /// Evento de log da expressão.
        /// </summary>
        public event ExpressionLogEventHandler Log;

        /// <summary>
        /// Construtor Padrão.
        /// </summary>
        public ScriptCalcAdapter()
        {
            _builder = new ScriptControl() {Language = "Javascript"};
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
            var result = _builder.Eval(expression);

            return result;
        }

        /// <summary>
        /// Carrega a configuração de parametros e funções para o motor de calculo da engine.
        /// </summary>
        private void LoadConfig()
        {
            _builder.Reset();

            // Adiciona os parametros.
            foreach (var parameter in Parameters)
            {
                _builder.AddObject(parameter.Key, parameter.Value, false);
            }

            // Adiciona as funções.
            foreach (var function in Functions)
            {
                _builder.AddObject(function.Key, function.Value, true);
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

            return base.ClearExpression(expression);
        }

        #endregion
    }
}
