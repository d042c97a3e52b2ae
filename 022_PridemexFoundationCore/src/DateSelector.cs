using Pridemex.NewFramework;
using System;

namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Supplies the "current date", either the real clock or a date fixed through SetDate, moved
    /// into the period given by GetMin and GetMax.
    /// </summary>
    public class DateSelector : IDateSelector
    {
        #region Propriedades

        private DateTime? _data;

        #endregion

        #region Construtores

        public DateSelector()
        {
        }

        #endregion

        #region Métodos

        public virtual DateTime GetNow()
        {
            var limiteMin = this.GetMin();
            var limiteMax = this.GetMax();

            var dt = (!_data.HasValue ? DateHelper.Now : _data.GetValueOrDefault());
            // The day count of the minimum date's month, used to tell whether the period spans
            // exactly one whole month.
            var tempo = DateTimeExtensions.DaysInMonth(limiteMin);
            var isCompleted = DateHelper.GetDays(limiteMin, limiteMax) == tempo;

            if (isCompleted)
            {
                // The day is kept but capped at the month length: day 31 placed in a 30-day month
                // becomes day 30.
                var day = (dt.Day <= tempo ? dt.Day : tempo);

                return new DateTime(limiteMin.Year, limiteMin.Month, day, dt.Hour, dt.Minute, dt.Second);
            }
            else
            {
                // For any other period a date inside it stays as it is (the base selector's period,
                // DateHelper.MinValue..MaxValue, holds the clock); a date outside it becomes the
                // minimum date, and only the time of day is kept.
                if (dt >= limiteMin && dt <= limiteMax)
                {
                    return dt;
                }
                return new DateTime(limiteMin.Year, limiteMin.Month, limiteMin.Day, dt.Hour, dt.Minute, dt.Second);
            }
        }

        public virtual DateTime GetMin()
        {
            return DateHelper.MinValue;
        }

        public virtual DateTime GetMax()
        {
            return DateHelper.MaxValue;
        }

        public virtual void SetDate(DateTime value)
        {
            _data = value;
        }

        #endregion
    }
}
