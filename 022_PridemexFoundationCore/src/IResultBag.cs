namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Interface de uso para resultado tipado.
    /// </summary>
    /// <typeparam name="TResult"></typeparam>
    public interface IResultBag<TResult>
    {
        /// <summary>
        /// Resultado da requisição.
        /// </summary>
        TResult Resultado { get; }
    }
}
