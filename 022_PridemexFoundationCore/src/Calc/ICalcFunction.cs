namespace Pridemex.Foundation.Core.Calc
{
    /// <summary>
    /// Interface de uso de função de expressão.
    /// </summary>
    public interface ICalcFunction
    {
        /// <summary>
        /// Called from expressions with any number of arguments; the result is returned as object.
        /// </summary>
        object Eval(params object[] parameters);
    }
}
