using System;
using Pridemex.NewFramework;
using NCalc;

namespace Pridemex.Foundation.Core.Calc
{
    /// <summary>
    /// Calcula uma expretion.
    /// </summary>
    [Serializable]
    public class NCalcAdapter : BaseEngine, ICalcEngine
    {
        [NonSerialized]
        private Expression _builder;

        /// <summary>
        /// Evento de log da expressão.
        /// </summary>
        public event ExpressionLogEventHandler Log;

        /// <summary>
        /// Construtor Padrão.
        /// </summary>
        public NCalcAdapter()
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
            // Limpa a expressão.
            expression = ClearExpression(expression);

            // Cria o objeto de calculo.
            _builder = new Expression(expression);

            // Utiliza os eventos das funções.
            _builder.EvaluateFunction += NCalcBuilder_EvaluateFunction;
            _builder.EvaluateParameter += NCalcBuilder_EvaluateParameter;

            // Calcula.
            object result = _builder.Evaluate();

            return result;
        }


        /// <summary>
        /// Evento para calculo das funções da expressões executadas na engine.
        /// </summary>
        /// <param name="name">Nome da função.</param>
        /// <param name="args">Argumentos da função.</param>
        private void NCalcBuilder_EvaluateFunction(string name, FunctionArgs args)
        {
            object value = 0;

            // Troca toda função if por uma validação inline.
            if (name != "if")
            {
                // Tenta obter a expressão que contem a função
                var func = Functions.TryGetValue(name) as ICalcFunction;

                // Se encontrou chama a função.
                if (func.IsNotNull())
                {
                    object[] args2 = args.EvaluateParameters();
                    value = func.Eval(args2);
                }

                // Se log esta presente.
                if (Log.IsNotNull())
                {
                    var eVal = new ExpressionLogEventArgs(name, value);
                    Log(this, eVal);
                }


                // Troca o resultado do valor.
                if (func.IsNotNull())
                    args.Result = value;
            }
        }



        /// <summary>
        /// Evento para calculo dos parametros da expressões executadas na engine.
        /// </summary>
        /// <param name="name">Nome do parametro.</param>
        /// <param name="args">Argumentos do parametro.</param>
        private void NCalcBuilder_EvaluateParameter(string name, ParameterArgs args)
        {
            // Tenta obter o parametro na engine.
            object value = Parameters.TryGetValue(name);

            // Se log esta presente.
            if (Log.IsNotNull())
            {
                var eVal = new ExpressionLogEventArgs(name, value);
                Log(this, eVal);
            }

            // Troca o resultado do valor.
            args.Result = value;
        }

        #endregion
    }
}
