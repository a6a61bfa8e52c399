/*
 * Builds Recurrence objects from small XML strings with XmlSerializer. It checks GetNextDueDate
 * for each recurrence type, for end-date and count limits, and for an unknown type. Next puts the
 * Type attribute, the type-specific element and a Rule element into one document. The assembly
 * attribute here stops xUnit from running test classes in parallel, which the form tests need for
 * their shared cursor, environment and logger state.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Veltevik.Util.Recurring;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Veltevik.Tests
{
    public class RecurrenceTests
    {
        /// <summary>
        /// The recurring-form tests also use this to load their fixtures.
        /// </summary>
        internal static Recurrence Read(string xml)
        {
            return (Recurrence)new XmlSerializer(typeof(Recurrence)).Deserialize(new StringReader(xml));
        }

        private static DateTime Next(string type, string element, string rule, DateTime now)
        {
            // The now argument is the moment the next due date is sought from.
            return Read("<Recurrence Type=\"" + type + "\">" + element + "<Rule " + rule + "/></Recurrence>").GetNextDueDate(now);
        }

        /// <summary>
        /// Days lists DayOfWeek numbers separated by semicolons, so 1;3;5 means Monday, Wednesday
        /// and Friday. Some examples from these cases: a DayCount of 3 from a Monday start, asked
        /// the next day, gives the start plus three days. A monthly day 31 lands on the last day of
        /// a shorter month. A yearly February 29 falls back to the 28th in a non-leap year.
        /// </summary>
        [Theory]
        [InlineData("Daily", "<Daily DayCount=\"3\"/>", "2026-01-05", "2026-01-06", "2026-01-08")]
        [InlineData("Daily", "<Daily Weekdays=\"true\"/>", "2026-01-05", "2026-01-05", "2026-01-06")]
        [InlineData("Weekly", "<Weekly Weeks=\"1\" Days=\"1;3;5\"/>", "2026-01-05", "2026-01-05", "2026-01-07")]
        [InlineData("Weekly", "<Weekly Weeks=\"2\" Days=\"2;4\"/>", "2026-12-01", "2026-12-03", "2026-12-15")]
        [InlineData("Monthly", "<Monthly DayCount=\"15\" MonthCount=\"2\"/>", "2026-01-01", "2026-01-20", "2026-03-15")]
        [InlineData("Monthly", "<Monthly DayCount=\"31\" MonthCount=\"1\"/>", "2026-01-01", "2026-02-01", "2026-02-28")]
        [InlineData("MonthlyDay", "<MonthlyDay WeekCount=\"Second\" Day=\"Tuesday\" MonthCount=\"1\"/>", "2026-01-01", "2026-01-20", "2026-02-10")]
        [InlineData("MonthlyDay", "<MonthlyDay WeekCount=\"Last\" Day=\"Friday\" MonthCount=\"1\"/>", "2026-01-01", "2026-01-01", "2026-01-30")]
        [InlineData("Yearly", "<Yearly Month=\"3\" DayCount=\"15\"/>", "2024-01-01", "2024-04-01", "2025-03-15")]
        [InlineData("Yearly", "<Yearly Month=\"2\" DayCount=\"29\"/>", "2024-01-01", "2024-03-01", "2025-02-28")]
        [InlineData("YearlyDay", "<YearlyDay WeekCount=\"First\" Day=\"Monday\" Month=\"9\"/>", "2024-01-01", "2024-10-01", "2025-09-01")]
        public void NextDueDatePerType(string type, string element, string start, string now, string expected)
        {
            Assert.Equal(DateTime.Parse(expected), Next(type, element, "Start=\"" + start + "\"", DateTime.Parse(now)));
        }

        [Fact]
        public void YearlyCountsEachYearOnceAcrossALeapYear()
        {
            // With a limit of two from the start of a leap year, asking after that year's March
            // occurrence still gives the next year's March date.
            Assert.Equal(new DateTime(2025, 3, 15), Next("Yearly", "<Yearly Month=\"3\" DayCount=\"15\"/>",
                "Start=\"2024-01-01\" NumRecurrences=\"2\"", new DateTime(2024, 4, 1)));
        }

        [Fact]
        public void EndDateAndCountGiveMinValue()
        {
            string daily = "<Daily DayCount=\"1\"/>";
            // MinValue means there is no further due date. Asking after the end date, on the end
            // date, or after three of three daily occurrences all give it. Asking before the third
            // occurrence still gets that date.
            Assert.Equal(DateTime.MinValue, Next("Daily", daily, "Start=\"2026-01-01\" EndDate=\"2026-01-10\"", new DateTime(2026, 1, 12)));
            Assert.Equal(DateTime.MinValue, Next("Daily", daily, "Start=\"2026-01-01\" EndDate=\"2026-01-10\"", new DateTime(2026, 1, 10)));
            Assert.Equal(DateTime.MinValue, Next("Daily", daily, "Start=\"2026-01-01\" NumRecurrences=\"3\"", new DateTime(2026, 1, 10)));
            Assert.Equal(new DateTime(2026, 1, 3), Next("Daily", daily, "Start=\"2026-01-01\" NumRecurrences=\"3\"", new DateTime(2026, 1, 2)));
        }

        [Fact]
        public void UnknownTypeThrows()
        {
            // An unrecognised Type is rejected with ArgumentException even when a valid type
            // element is present.
            Assert.Throws<ArgumentException>(() => Next("Hourly", "<Daily DayCount=\"1\"/>", "Start=\"2026-01-01\"", new DateTime(2026, 1, 2)));
        }
    }
}
