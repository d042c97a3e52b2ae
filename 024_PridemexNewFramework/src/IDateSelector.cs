using System;

namespace Pridemex.NewFramework
{
    /// <summary>
    /// Interface para Abstração da Fonte de dados "Data/hora"
    /// </summary>
    public interface IDateSelector
    {
        /// <summary>
        /// Lets callers swap the clock, with SetDate fixing the time.
        /// </summary>
        DateTime GetNow();
        DateTime GetMin();
        DateTime GetMax();
        void SetDate(DateTime value);
    }
}
