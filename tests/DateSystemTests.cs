/*
 * Checks both date readers of DateSystem. Measure files put the date before the time, and error
 * logs put the time before the date with a month abbreviation. A second of 60 is read as 59, and
 * each reader throws when given the other's format.
 */
using System;
using Xunit;

namespace DvmCvsViewer.Tests
{
    public class DateSystemTests
    {
        /// <summary>
        /// xUnit builds a new test class for each fact, so this reader is never shared between
        /// tests.
        /// </summary>
        private readonly DateSystem dates = new DateSystem();

        [Fact]
        public void ReadsMeasureAndErrorLogFormats()
        {
            DateTime expected = new DateTime(2026, 3, 7, 14, 5, 9);

            Assert.Equal(expected, this.dates.getDate("2026-03-07 14:05:09"));
            Assert.Equal(expected, this.dates.getErrorDate("14:05:09 2026-Mar-07"));
        }

        [Fact]
        public void LeapSecondIsReadAs59()
        {
            DateTime expected = new DateTime(2026, 12, 31, 23, 59, 59);

            // DateTime cannot hold a second of 60, so the reader clamps it into the same minute
            // instead of rolling over into the next year.
            Assert.Equal(expected, this.dates.getDate("2026-12-31 23:59:60"));
            Assert.Equal(expected, this.dates.getErrorDate("23:59:60 2026-Dec-31"));
        }

        [Fact]
        public void StringWithoutDateThrows()
        {
            // Each reader rejects the other layout with the same message, so a format is never
            // guessed.
            Assert.Equal("Can't read the date", Assert.Throws<Exception>(() => this.dates.getDate("14:05:09 2026-Mar-07")).Message);
            Assert.Equal("Can't read the date", Assert.Throws<Exception>(() => this.dates.getErrorDate("2026-03-07 14:05:09")).Message);
        }
    }
}
