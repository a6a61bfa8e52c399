/*
 * Checks CustomMessageBox and the static Logger. Message boxes are modal, so a Windows Forms timer
 * answers each one. The timer ticks on the same thread inside the box's loop, reads the caption,
 * text and owner, and clicks a button. The logger test captures Console.Out to see exactly which
 * lines the stdout logger prints.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Veltevik.Util.Logging;
using Veltevik.Windows.UserControls;
using Xunit;

namespace Veltevik.Tests
{
    public class MessageBoxAndLoggingTests
    {
        private class Shown
        {
            public string Text, Caption;
            public Form Owner;
        }

        /// <summary>Runs show; a timer reads the message box it opens and presses the button named by press.</summary>
        private static DialogResult PressOnNextMessageBox(Func<DialogResult> show, DialogResult press, Shown shown)
        {
            // Polls every 100 ms until a form whose type is named MessageBoxForm is open, then
            // stops itself so it answers only that box.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                timer.Stop();
                shown.Caption = box.Text;
                // The text and the button array are read from private fields by reflection, so
                // renaming those fields breaks this helper.
                shown.Text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                shown.Owner = box.Owner;
                Button[] buttons = (Button[])box.GetType().GetField("buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                // Button text can carry an ampersand for the access key, so it is stripped before
                // the comparison with the DialogResult name; for example, "&No" matches No.
                buttons.First(b => b != null && b.Text.Replace("&", "") == press.ToString()).PerformClick();
            };
            timer.Start();
            // The finally disposes the timer even if show throws or no box ever opens.
            try { return show(); }
            finally { timer.Dispose(); }
        }

        [Fact]
        public void CustomMessageBoxShowsTextAndCaptionAndReturnsTheButtonPressed()
        {
            CustomMessageBox.SetLook();
            // No form may be open yet, so the first ShowError has no form it could take as its
            // owner.
            Assert.Empty(Application.OpenForms);
            Shown shown = new Shown();
            Assert.Equal(DialogResult.OK, PressOnNextMessageBox(() => CustomMessageBox.ShowError("Disk full", "Save failed"), DialogResult.OK, shown));
            Assert.Equal("Disk full", shown.Text);
            Assert.Equal("Save failed", shown.Caption);
            using (Form owner = new Form())
            {
                owner.Show();
                // With a form shown, ShowError without an explicit owner still makes that form the
                // box's owner.
                PressOnNextMessageBox(() => CustomMessageBox.ShowError("Disk full", "Save failed"), DialogResult.OK, shown);
                Assert.Same(owner, shown.Owner);
                Assert.Equal(DialogResult.No, PressOnNextMessageBox(() => CustomMessageBox.Show(owner, "Keep changes?", "Close",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question), DialogResult.No, shown));
                Assert.Equal("Keep changes?", shown.Text);
                Assert.Equal(DialogResult.OK, PressOnNextMessageBox(() => CustomMessageBox.Show(owner, "Saved", "Done"), DialogResult.OK, shown));
                Assert.Equal("Done", shown.Caption);
            }
        }

        [Fact]
        public void StdOutLoggerPrintsEachEnabledLevelAndCanBeSetOnce()
        {
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                // SInfo and SError print with a level prefix. SDev stays silent because LOG_DEV is
                // off, and SWarning is silenced by turning LOG_WARN off, so only two lines should
                // appear.
                new StdOutLogger().SetAsCurrentLogger();
                Logger.SInfo("x");
                Logger.SError("failed");
                Logger.SDev("hidden, LOG_DEV is off");
                Logger.LOG_WARN = false;
                Logger.SWarning("hidden, LOG_WARN is off");
            }
            finally
            {
                // LOG_WARN is static, so it is put back for any later test, and the real console
                // is restored even if logging throws.
                Logger.LOG_WARN = true;
                Console.SetOut(console);
            }
            Assert.Equal("INFO: x" + Environment.NewLine + "ERROR: failed" + Environment.NewLine, output.ToString());
            // A current logger is already set, so installing a second one throws
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => new StdOutLogger().SetAsCurrentLogger());
        }
    }
}
