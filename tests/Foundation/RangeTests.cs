/*
 * Tests the IDateRange extensions on a plain Periodo. InRange is true only when the period
 * overlaps the window. GetWorkDays counts the days of that overlap, or of the whole period when no
 * window is given.
 */
using System;
using Pridemex.Foundation.Core;
using Xunit;

namespace Pridemex.Tests.Foundation
{
    public class RangeTests
    {
        private class Periodo : IDateRange
        {
            public DateTime DataInicio { get; set; }

            public DateTime? DataFim { get; set; }
        }

        [Fact]
        public void RangesMatchAWindowOnlyWhenTheyOverlapIt()
        {
            var ferias = new Periodo { DataInicio = new DateTime(2024, 3, 10), DataFim = new DateTime(2024, 3, 20) };

            Assert.True(ferias.InRange(new DateTime(2024, 3, 15), new DateTime(2024, 4, 1)));
            Assert.False(ferias.InRange(new DateTime(2024, 3, 21), null));
            // A new Periodo starts at DateTime.MinValue with no end, and the test expects it to
            // match no window.
            Assert.False(new Periodo().InRange(DateTime.MinValue, null));
        }

        [Fact]
        public void WorkDaysAreCountedOnTheOverlapOnly()
        {
            var ferias = new Periodo { DataInicio = new DateTime(2024, 3, 10), DataFim = new DateTime(2024, 3, 20) };

            // 10 to 20 March counted with both ends gives 11 days. With the window starting 15
            // March, the overlap is 15 to 20 March, which is 6 days.
            Assert.Equal(11, ferias.GetWorkDays());
            Assert.Equal(6, ferias.GetWorkDays(new DateTime(2024, 3, 15), new DateTime(2024, 4, 1)));
            Assert.Equal(0, ferias.GetWorkDays(new DateTime(2024, 4, 1), null));
        }
    }
}
