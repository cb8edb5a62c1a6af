/*
 * Checks the date filters' text handling. It covers which inputs the interval and the single
 * picker accept, how TryParse turns digit-only dates into the current culture's short date while
 * passing keywords through, and how a system-defined default value overrides what is written into
 * an interval.
 */
using System;
using Cydemex.TalroZa.Utdata.Common;
using Cydemex.TalroZa.Utdata.Types;
using Xunit;

namespace Utdata.Common.Tests
{
    public class DateFilterTests
    {
        [Fact]
        public void DatePickersAcceptDatesAndKeywordsOnly()
        {
            FilterDatePickerIntervall interval = (FilterDatePickerIntervall)FilterUtil.GetFilterInstanceOf(EnumFilterType.DatePickerIntervall);
            interval.ValueFrom = "2024-03-15";
            interval.ValueTo = "Idag";
            Assert.True(interval.IsValid());
            // IsValidAsText returns an empty string when every end is accepted; otherwise it
            // returns the rejected texts joined by a comma with no space, as "x,y" shows.
            Assert.Equal(string.Empty, interval.IsValidAsText());
            interval.ValueFrom = "x";
            interval.ValueTo = "y";
            Assert.False(interval.IsValid());
            Assert.Equal("x,y", interval.IsValidAsText());

            FilterDatePicker picker = (FilterDatePicker)FilterUtil.GetFilterInstanceOf(EnumFilterType.DatePicker);
            picker.Value = "Första i mån";
            Assert.True(picker.IsValid());
            // Keywords must match exactly: the short form is accepted while the spelled-out form
            // is rejected.
            picker.Value = "Första i månad";
            Assert.False(picker.IsValid());
            Assert.Equal("Första i månad", picker.IsValidAsText());

            string result;
            Assert.True(picker.TryParse("20240315", out result));
            // The expected text is built with ToShortDateString, so the assertion holds under any
            // current culture.
            Assert.Equal(new DateTime(2024, 3, 15).ToShortDateString(), result);
            Assert.True(interval.TryParse("Sista i föreg mån", out result));
            // A keyword is not turned into a date but returned unchanged.
            Assert.Equal("Sista i föreg mån", result);
            Assert.False(picker.TryParse("ingen", out result));
        }

        [Fact]
        public void DigitDatesTakeTheirFormFromTheirLength()
        {
            FilterDatePicker picker = new FilterDatePicker();
            string result;
            // The form follows the number of digits: six are read as yyMMdd, four as month and day
            // in the current year, and four whose month would be 13 make no date.
            Assert.True(picker.TryParse("240315", out result));
            Assert.Equal(new DateTime(2024, 3, 15).ToShortDateString(), result);
            Assert.True(picker.TryParse("0315", out result));
            Assert.Equal(new DateTime(DateTime.Now.Year, 3, 15).ToShortDateString(), result);
            Assert.True(picker.TryParse(new DateTime(2024, 3, 15).ToShortDateString(), out result));
            Assert.False(picker.TryParse("1399", out result));
        }

        [Fact]
        public void ASystemDefinedDefaultOverridesTheIntervalValue()
        {
            FilterDatePickerIntervall interval = (FilterDatePickerIntervall)FilterUtil.GetFilterInstanceOf(EnumFilterType.DatePickerIntervall);
            // Replaces the first default value with a system value for the first day of the
            // current calendar month; the test expects ValueFrom to return that date in yyyy-MM-dd
            // form and to ignore the "x" written to it.
            interval.DefaultValues.ValuesList[0] = new ValueSystem(udSystemDefinedTypes.UDS_FORCALMONTH);
            interval.ValueFrom = "x";
            DateTime now = DateTime.Now;
            Assert.Equal(new DateTime(now.Year, now.Month, 1).ToString("yyyy-MM-dd"), interval.ValueFrom);
        }
    }
}
