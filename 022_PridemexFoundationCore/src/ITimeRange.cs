using System;

namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Interface de intervalo de horários.
    /// </summary>
    public interface ITimeRange
    {
        /// <summary>
        /// Start time is required; a null HoraFim means no end time.
        /// </summary>
        DateTime HoraInicio { get; set; }

        DateTime? HoraFim { get; set; }
    }
}
