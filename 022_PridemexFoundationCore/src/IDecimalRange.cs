namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Interface de intervalo de valores decimais.
    /// </summary>
    public interface IDecimalRange
    {
        /// <summary>
        /// Lower bound of the decimal range, paired with ValorAte.
        /// </summary>
        decimal ValorDe { get; set; }

        decimal ValorAte { get; set; }
    }
}
