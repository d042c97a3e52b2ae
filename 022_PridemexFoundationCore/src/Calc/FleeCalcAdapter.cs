using System;
using Pridemex.NewFramework;
using Flee.PublicTypes;

namespace Pridemex.Foundation.Core.Calc
{
    /// <summary>
    /// Calcula uma expretion.
    /// </summary>
    [Serializable]
    public class FleeCalcAdapter : BaseEngine, ICalcEngine
    {
        [NonSerialized]
        private ExpressionContext _builder;

        /// <summary>
        /// Evento de log da expressão.
        /// </summary>
        public event ExpressionLogEventHandler Log;

        /// <summary>
        /// Construtor Padrão.
        /// </summary>
        public FleeCalcAdapter()
        {
            // Cria o calc builder.
            _builder = new ExpressionContext();
            _builder.Options.IntegersAsDoubles = true;
            _builder.ParserOptions.DecimalSeparator = '.';
            _builder.ParserOptions.FunctionArgumentSeparator = ',';

            _builder.Variables.ResolveFunction += ResolveFunction;
            _builder.Variables.InvokeFunction += InvokeFunction;
            _builder.Variables.ResolveVariableType += ResolveVariableType;
            _builder.Variables.ResolveVariableValue += ResolveVariableValue;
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

            // Calcula.
            IDynamicExpression dynamicExpression = _builder.CompileDynamic(expression);
            object result = dynamicExpression.Evaluate();

            return result;
        }

        /// <summary>
        /// Informa o tipo de um parametro utilizado em uma expressão.
        /// </summary>
        /// <param name="sender">Obejeto que contem a expressão.</param>
        /// <param name="e">Argumentos do tipo do paramentro.</param>
        protected void ResolveVariableType(object sender, ResolveVariableTypeEventArgs e)
        {
            // Tenta obter o parametro.
            object value = Parameters.TryGetValue(e.VariableName);

            // Se encontrou informa o tipo do valor.
            if (value.IsNotNull())
            {
                e.VariableType = value.GetType();
            }
        }

        /// <summary>
        /// Resolve um parametro utilizado em uma expressão.
        /// </summary>
        /// <param name="sender">Obejeto que contem a expressão.</param>
        /// <param name="e">Argumentos de Paramentros.</param>
        protected void ResolveVariableValue(object sender, ResolveVariableValueEventArgs e)
        {
            object result = null;

            // Tenta obter o parametro.
            object value = Parameters.TryGetValue(e.VariableName);

            // Se encontrou resolve o parametro.
            if (value.IsNotNull())
            {
                result = value;
            }

            // Troca o valor do parametro.
            e.VariableValue = result;
        }

        /// <summary>
        /// Informa o retorno de uma função utilizada em uma expressão.
        /// </summary>
        /// <param name="sender">Obejeto que contem a expressão.</param>
        /// <param name="e">Argumentos da função.</param>
        protected void ResolveFunction(object sender, ResolveFunctionEventArgs e)
        {
            // Se encontrou a função, seu retorno é um object.
            if (Functions.TryGetValue(e.FunctionName) is ICalcFunction)
            {
                e.ReturnType = typeof(object);
            }
        }

        /// <summary>
        /// Invoca uma função utilizado em uma expressão.
        /// </summary>
        /// <param name="sender">Obejeto que contem a expressão.</param>
        /// <param name="e">Argumentos de função.</param>
        protected void InvokeFunction(object sender, InvokeFunctionEventArgs e)
        {
            object result = null;

            // Tenta obter a função em uma expressão.
            var func = Functions.TryGetValue(e.FunctionName) as ICalcFunction;

            // Se encontrou chama a função.
            if (func.IsNotNull())
            {
                object[] args = e.Arguments;
                result = func.Eval(args);
            }

            // Troca o valor da função.
            e.Result = result;
        }

        #endregion

    }
}
