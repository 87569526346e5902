/*
 * Pins the Helper date and time conversions, the TAJ validator, a rounding helper and Interval
 * parsing to fixed inputs and expected outputs, and none of the tests touches the database.
 */
using System;
using VTPortal.Common.DataTypes;
using Xunit;

namespace VTPortal.Tests
{
    // The web helper's date/time conversions and the DataTypes Interval.
    public class HelperTests
    {
        [Fact]
        public void DateStringsConvertBothWays()
        {
            Assert.Equal(new DateTime(2024, 2, 29), Helper.StringToDate("20240229"));
            Assert.Equal(new DateTime(2024, 2, 29), Helper.StringToDate("2024.02.29"));
            // An impossible date such as 29 February 2023 is expected to give 3999-12-31 instead
            // of throwing.
            Assert.Equal(new DateTime(3999, 12, 31), Helper.StringToDate("2023.02.29"));
            Assert.Equal("20240229", Helper.DateToString(new DateTime(2024, 2, 29)));
        }

        [Fact]
        public void TimeStringsAcceptColonsAndFractions()
        {
            Assert.Equal(new TimeSpan(7, 5, 0), Helper.StringToTime("7:05").TimeOfDay);
            // 7.5 hours is expected as "0730", with hours and minutes as two digits each and no
            // separator.
            Assert.Equal("0730", Helper.FractionalHoursToString(7.5m));
            Assert.Equal(2.5, VTPortal.BLL.Management.StringCleaner.RoundDoubleTwoDigits(2.5));
            Assert.True(Helper.IsStringATime("23:59"));
            // Hour 25 and minute 61 are both out of range, so the string is not a time.
            Assert.False(Helper.IsStringATime("25:61"));
            Assert.Null(Helper.HHmmStringToDateTime("x1:00"));
        }

        [Fact]
        public void OverlapTreatsOpenEndAsInfinite()
        {
            // A null end is treated as open, so a period starting in 2024 with no end overlaps one
            // in 2030.
            Assert.True(Helper.IsDatesOverlapps(new DateTime(2024, 1, 1), null, new DateTime(2030, 1, 1), new DateTime(2030, 2, 1)));
            // A period ending on 31 January does not meet one starting on 1 February, even though
            // the second one never ends.
            Assert.False(Helper.IsDatesOverlapps(new DateTime(2024, 1, 1), new DateTime(2024, 1, 31), new DateTime(2024, 2, 1), null));
            Assert.True(Helper.IsDateBetweenDates("20240115", "20240101", "20240131"));
        }

        [Fact]
        public void TajNumberChecksum()
        {
            Assert.True(Validator.IsTAJValid("111111110"));
            Assert.False(Validator.IsTAJValid("111111111"));
            Assert.False(Validator.IsTAJValid(" "));
            // A letter O in place of the final digit makes the number invalid, as does a blank
            // string.
            Assert.False(Validator.IsTAJValid("11111111O"));
        }

        [Fact]
        public void IntervalParsesItsBounds()
        {
            var interval = new Interval("20240101", "2024.12.31");
            Assert.Equal(new DateTime(2024, 12, 31), interval.DateTo);
            Assert.Equal("20240101", interval.StrDateFrom);
            // An unparsable bound is expected to give 39991231, the same fallback value
            // StringToDate gives for an invalid date.
            Assert.Equal("39991231", new Interval("", "bad").StrDateTo);
        }
    }
}
