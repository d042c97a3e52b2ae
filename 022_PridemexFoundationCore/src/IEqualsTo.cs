namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Interface de comparação de igualdade entre dois objetos.
    /// </summary>
    public interface IEqualsTo<T>
    {
        /// <summary>
        /// Compares two values of T; it is separate from object.Equals.
        /// </summary>
        bool Equals(T x, T y);
    }
}
