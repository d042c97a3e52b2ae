/*
 * Checks the extension helpers of the new framework: conversions that fall back to a default on
 * bad input, enum lookup by name or value, month and year bounds of dates, reading a stream's
 * bytes from its start, and string formatting, power and field splitting. Each test calls the
 * helpers directly, with no site or database.
 */
using System;
using System.IO;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web;
using Xunit;

namespace Pridemex.Tests.NewFramework
{
    public class ConversionTests
    {
        /// <summary>
        /// The zero member gives GetEnum a value to fall back on when a name is unknown.
        /// </summary>
        private enum EnumCor { Nenhuma = 0, Azul = 1, Verde = 2 }

        [Fact]
        public void ConversionsFallBackToTheDefaultOnBadInput()
        {
            Assert.Equal(42, "42".ToInt());
            // Text that is not a number, and a null, both give 0 rather than an exception.
            Assert.Equal(0, "abc".ToInt());
            Assert.Equal(0, ((object)null).ToInt());
            Assert.True("true".ToBoolean());
            Assert.Equal(7, "7".ConvertToType(typeof(int?)));
            // Text that cannot be converted to a nullable int gives null rather than 0.
            Assert.Null("x".ConvertToType(typeof(int?)));
        }

        [Fact]
        public void EnumsAreFoundByNameOrValue()
        {
            // The lower-case "verde" finds Verde, so the name lookup ignores case.
            Assert.Equal(EnumCor.Verde, "verde".GetEnum<EnumCor>());
            Assert.Equal(EnumCor.Azul, 1.GetEnumByValue<EnumCor>());
            // An unknown name gives the zero member, Nenhuma.
            Assert.Equal(EnumCor.Nenhuma, "roxo".GetEnum<EnumCor>());
        }

        [Fact]
        public void DateHelpersBoundMonthsAndYears()
        {
            var date = new DateTime(2024, 2, 10, 15, 0, 0);

            Assert.Equal(new DateTime(2024, 2, 1), date.GetFirstDayOfMonth());
            // The year 2024 is a leap year, so the last day of its February is the 29th.
            Assert.Equal(new DateTime(2024, 2, 29), date.GetLastDayOfMonth());
            Assert.Equal(new DateTime(2024, 1, 1), date.GetFirstDayOfYear());
            Assert.Equal(29, date.DaysInMonth());
            // GetMajor returns the later of the two dates and GetMinor the earlier one.
            Assert.Equal(date, date.GetMajor(date.AddDays(-1)));
            Assert.Equal(date.AddDays(-1), date.GetMinor(date.AddDays(-1)));
            // Exactly one year apart gives an age of 1, and exactly one month apart gives 1 month.
            Assert.Equal(1, new DateTime(2025, 3, 1).GetAge(new DateTime(2026, 3, 1)));
            Assert.Equal(1, new DateTime(2026, 2, 1).GetMonths(new DateTime(2026, 3, 1)));
        }

        [Fact]
        public void StreamBytesAreReadFromTheStart()
        {
            var stream = new MemoryStream(new byte[] { 1, 2, 3 });
            // Reading one byte moves the position to 1, yet GetBytes still returns all three
            // bytes.
            stream.ReadByte();

            Assert.Equal(new byte[] { 1, 2, 3 }, stream.GetBytes());
            // A BufferedStream is copied into memory with all its bytes.
            Assert.Equal(new byte[] { 1, 2, 3 }, new BufferedStream(new MemoryStream(new byte[] { 1, 2, 3 })).CopyToMemory().ToArray());
        }

        [Fact]
        public void TemplatesFormatAsInstances()
        {
            Assert.Equal("Usuario.xml", "{0}.xml".Format("Usuario"));
            // 10 raised to the power 3 gives 1000.
            Assert.Equal(1000m, 10m.Pow(3m));
            // The index is zero-based and '|' is the separator, so field 1 of "a|b|c" is "b".
            Assert.Equal("b", "a|b|c".GetField(1));
        }
    }
}
