using System;

namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Interface de intervalo de datas.
    /// </summary>
    public interface IDateRange
    {
        /// <summary>
        /// Start of the range; it is required, unlike the end.
        /// </summary>
        DateTime DataInicio { get; set; }

        /// <summary>
        /// Null end means the range has no end date.
        /// </summary>
        DateTime? DataFim { get; set; }
    }
}
