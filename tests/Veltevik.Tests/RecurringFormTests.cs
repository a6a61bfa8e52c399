/*
 * Drives the RecurringForm dialog modally. Run loads a Recurrence with Init, then from the Shown
 * event it applies edits to the controls and clicks a button, so ShowDialog returns that button's
 * result. The tests read GetRecurrence and compare it with the input, often as serialized XML.
 * They check that OK writes edits into the same object, Cancel leaves it untouched, removal yields
 * null, a null input gives a weekly default, and an unedited round trip keeps every value.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Veltevik.Util.Recurring;
using Xunit;

namespace Veltevik.Tests
{
    public class RecurringFormTests
    {
        /// <summary>
        /// Every second week on DayOfWeek days 1 and 3, which are Monday and Wednesday.
        /// </summary>
        private const string Weekly = "<Recurrence Type=\"Weekly\"><Weekly Weeks=\"2\" Days=\"1;3\"/><Rule Start=\"2026-01-05\" NumRecurrences=\"0\"/></Recurrence>";

        /// <summary>
        /// Serializes the recurrence as a value snapshot, so two equal strings mean no serialized
        /// field changed.
        /// </summary>
        private static string Xml(Recurrence recurrence)
        {
            StringWriter writer = new StringWriter();
            new XmlSerializer(typeof(Recurrence)).Serialize(writer, recurrence);
            return writer.ToString();
        }

        /// <summary>Opens the dialog on recurrence; once shown, edit runs on it and then the named button is clicked.</summary>
        private static DialogResult Run(RecurringForm form, Recurrence recurrence, Action<RecurringForm> edit, string button)
        {
            form.Init(recurrence);
            // Edits run once the form is on screen, so control events fire as they would for a
            // user; the click is expected to close the dialog so that ShowDialog returns.
            form.Shown += (sender, e) =>
            {
                edit(form);
                FormsTests.Find<Button>(form, button).PerformClick();
            };
            return form.ShowDialog();
        }

        [Fact]
        public void OkSavesTheEditsIntoTheRecurrence()
        {
            Recurrence weekly = RecurrenceTests.Read(Weekly);
            using (RecurringForm form = new RecurringForm())
            {
                DialogResult result = Run(form, weekly, f =>
                {
                    Assert.Equal("Weekly", FormsTests.Find<ComboBox>(f, "cmbType").SelectedItem);
                    Assert.Equal(2, FormsTests.Find<NumericUpDown>(f, "nudWeeks").Value);
                    Assert.True(FormsTests.Find<CheckBox>(f, "chkMonday").Checked);
                    Assert.True(FormsTests.Find<CheckBox>(f, "chkWednesday").Checked);
                    Assert.False(FormsTests.Find<CheckBox>(f, "chkFriday").Checked);
                    // Switching to second Tuesday every month must replace the weekly settings,
                    // which the asserts after the dialog check.
                    FormsTests.Find<ComboBox>(f, "cmbType").SelectedItem = "MonthlyDay";
                    FormsTests.Find<ComboBox>(f, "cmbMonthlyDayWeek").SelectedItem = "Second";
                    FormsTests.Find<ComboBox>(f, "cmbMonthlyDayDay").SelectedItem = "Tuesday";
                    FormsTests.Find<NumericUpDown>(f, "nudMonthlyDayMonths").Value = 1;
                }, "btnOk");
                Assert.Equal(DialogResult.OK, result);
                Recurrence saved = form.GetRecurrence();
                // OK updates the object that was passed in rather than creating a new one.
                Assert.Same(weekly, saved);
                Assert.Equal("MonthlyDay", saved.Type);
                Assert.Null(saved.Weekly);
                // A monthly second Tuesday, asked after January's, gives February's second
                // Tuesday.
                Assert.Equal(new DateTime(2026, 2, 10), saved.GetNextDueDate(new DateTime(2026, 1, 20)));
            }
        }

        [Fact]
        public void CancelKeepsTheRecurrenceAndRemoveGivesNull()
        {
            Recurrence weekly = RecurrenceTests.Read(Weekly);
            using (RecurringForm form = new RecurringForm())
            {
                // Taken before the dialog opens, so any change written through on Cancel shows up
                // as a different XML string.
                string before = Xml(weekly);
                Assert.Equal(DialogResult.Cancel, Run(form, weekly, f => FormsTests.Find<ComboBox>(f, "cmbType").SelectedItem = "Daily", "btnCancel"));
                Assert.Same(weekly, form.GetRecurrence());
                Assert.Equal(before, Xml(weekly));
            }
            // The remove case uses a fresh form. The remove button returns DialogResult.Abort,
            // after which GetRecurrence gives null.
            using (RecurringForm form = new RecurringForm())
            {
                Assert.Equal(DialogResult.Abort, Run(form, weekly, f => { }, "btnRemoveRecurrence"));
                Assert.Null(form.GetRecurrence());
            }
        }

        [Fact]
        public void OkAfterInitNullGivesANewWeeklyRecurrenceStartingToday()
        {
            using (RecurringForm form = new RecurringForm())
            {
                // With Init(null), OK yields a weekly recurrence that starts today and whose only
                // day is today's DayOfWeek number.
                Assert.Equal(DialogResult.OK, Run(form, null, f => { }, "btnOk"));
                Recurrence created = form.GetRecurrence();
                Assert.Equal("Weekly", created.Type);
                Assert.Equal(DateTime.Today, created.Rule.Start);
                Assert.Equal(((int)DateTime.Today.DayOfWeek).ToString(), created.Weekly.Days);
            }
        }

        [Theory]
        [InlineData("<Daily Weekdays=\"true\" DayCount=\"3\" />", "Daily")]
        [InlineData("<Weekly Weeks=\"2\" Days=\"0;6\" />", "Weekly")]
        [InlineData("<Monthly DayCount=\"31\" MonthCount=\"3\" />", "Monthly")]
        [InlineData("<MonthlyDay MonthCount=\"2\" WeekCount=\"Last\" Day=\"WeekendDays\" />", "MonthlyDay")]
        [InlineData("<Yearly DayCount=\"29\" Month=\"2\" />", "Yearly")]
        [InlineData("<YearlyDay Month=\"11\" WeekCount=\"Fourth\" Day=\"Thursday\" />", "YearlyDay")]
        public void OkWithNoEditsGivesBackTheSameValues(string element, string type)
        {
            // Every case fills in all Rule fields, a count and an end date included, and uses edge
            // values such as day 31, the last week and WeekendDays. Any field the dialog fails to
            // load or save back therefore changes the XML.
            Recurrence recurrence = RecurrenceTests.Read("<Recurrence Type=\"" + type + "\">" + element
                + "<Rule Start=\"2025-03-01\" NumRecurrences=\"7\" EndDate=\"2027-12-31\" /></Recurrence>");
            string before = Xml(recurrence);
            using (RecurringForm form = new RecurringForm())
            {
                Run(form, recurrence, f => { }, "btnOk");
                Assert.Equal(before, Xml(form.GetRecurrence()));
            }
        }
    }
}
