/*
 * Drives the library's Windows Forms controls on a live message loop. Forms are opened, their
 * protected mouse handlers are fired by reflection or through a test subclass, and messages are
 * pumped with Application.DoEvents. The tests check titles, help launching, header dragging,
 * border resizing, splash threading, animation order and message filtering. The recurring-form
 * tests reuse Find. Some tests change process-wide state such as the cursor position and PATH,
 * which depends on the assembly-wide setting that turns off parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Veltevik.Windows.UserControls;
using Xunit;

namespace Veltevik.Tests
{
    public class FormsTests
    {
        /// <summary>
        /// Searches the whole control tree below parent, not only direct children, and takes the
        /// first match. An absent name throws IndexOutOfRangeException, and a control of another
        /// type throws InvalidCastException.
        /// </summary>
        internal static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Calls a protected On... method of Control by name, so the control's own handlers run as
        /// if real input had arrived. If the name matches no non-public instance method, GetMethod
        /// returns null and the Invoke call throws.
        /// </summary>
        private static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Keeps the message loop running for about the given time, so timers, layout and painting
        /// queued by a shown form get processed; the short sleep keeps the loop from spinning flat
        /// out.
        /// </summary>
        private static void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Exposes DataEntryForm's protected title labels and header mouse handlers, and fixes the
        /// position and minimum size so the drag and resize tests can predict coordinates.
        /// </summary>
        private class EntryForm : DataEntryForm
        {
            public EntryForm()
            {
                StartPosition = FormStartPosition.Manual;
                Location = new Point(100, 100);
                // The 200-pixel minimum height is the floor that the second bottom-border drag
                // runs into.
                MinimumSize = new Size(300, 200);
            }
            public string Title { get { return lblTitle.Text; } }
            public string SubTitle { get { return lblSubTitle.Text; } }
            /// <summary>
            /// Any action other than down or move counts as a mouse up. The coordinates are
            /// relative to the header, so a down at (10,5) followed by a move to (15,8) is a drag
            /// of 5 right and 3 down.
            /// </summary>
            public void Header(string action, int x, int y)
            {
                MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
                if (action == "down") pnlHeader_MouseDown(pnlHeader, e);
                else if (action == "move") pnlHeader_MouseMove(pnlHeader, e);
                else pnlHeader_MouseUp(pnlHeader, e);
            }
        }

        /// <summary>Drags the bottom border from the form's bottom edge to each y in turn.</summary>
        private static void DragBottomBorder(DataEntryForm form, params int[] ys)
        {
            Panel border = Find<Panel>(form, "pnlBottomMiddle");
            // Only Cursor.Position changes between moves, while the event coordinates stay at
            // (200,1), so the resize the tests expect has to come from the screen cursor.
            Cursor.Position = new Point(form.Left + 200, form.Bottom - 1);
            Raise(border, "OnMouseEnter", EventArgs.Empty);
            Raise(border, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 200, 1, 0));
            foreach (int y in ys)
            {
                Cursor.Position = new Point(form.Left + 200, y);
                // A click count of 0 marks these as plain moves with the button still held.
                Raise(border, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 200, 1, 0));
            }
            Raise(border, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 200, 1, 0));
        }

        [Fact]
        public void DataEntryFormShowsTitlesAndOpensHelpInTheBrowser()
        {
            string log = Path.GetTempFileName();
            // Climbs from the output directory until it finds a stubs folder. If no ancestor has
            // one, GetDirectoryName reaches null at the root and Path.Combine throws.
            string stubs = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(stubs, "stubs"))) stubs = Path.GetDirectoryName(stubs);
            // Puts stubs/browser first on a ':'-separated PATH so ShowHelp launches the program
            // found there; the second variable names the temp file in which the test expects the
            // URL to appear.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(stubs, "stubs", "browser") + ":" + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("BROWSER_STANDIN_LOG", log);
            using (EntryForm form = new EntryForm())
            {
                // A null image is rejected by Init with ApplicationException.
                Assert.Throws<ApplicationException>(() => form.Init(null, "http://help.example/x"));
                form.Init(new Bitmap(36, 36), "http://help.example/entry?page=1", true, false);
                form.SetTitle("Customer", "Edit the customer's details");
                Assert.Equal("Customer", form.Title);
                Assert.Equal("Edit the customer's details", form.SubTitle);
                form.ShowHelp();
                // Launching does not block until the URL is written, so the log is polled for up
                // to 10 seconds; Trim drops a trailing newline.
                Stopwatch watch = Stopwatch.StartNew();
                while (new FileInfo(log).Length == 0 && watch.ElapsedMilliseconds < 10000) Thread.Sleep(50);
                Assert.Equal("http://help.example/entry?page=1", File.ReadAllText(log).Trim());
            }
        }

        [Fact]
        public void DataEntryFormMovesWithTheHeaderAndResizesFromItsBorders()
        {
            using (EntryForm form = new EntryForm())
            {
                form.Init(new Bitmap(36, 36), "http://help.example/", true, true);
                // Showing the form and pumping briefly gives it a handle and a settled location
                // before anything is measured.
                form.Show();
                Pump(100);
                Point start = form.Location;
                form.Header("down", 10, 5);
                form.Header("move", 15, 8);
                form.Header("up", 15, 8);
                Assert.Equal(new Point(start.X + 5, start.Y + 3), form.Location);

                int height = form.Height;
                // A drag 60 pixels below the bottom edge grows the form by exactly 60. Dragging up
                // to 50 pixels below the top would leave it about 50 tall, which the 200-pixel
                // minimum height clamps.
                DragBottomBorder(form, form.Bottom + 60);
                Assert.Equal(height + 60, form.Height);
                DragBottomBorder(form, form.Top + 50);
                Assert.Equal(form.MinimumSize.Height, form.Height);
            }
        }

        [Fact]
        public void ResizeableTwiceAddsTheBorderHandlersOnce()
        {
            using (EntryForm form = new EntryForm())
            {
                form.Init(new Bitmap(36, 36), "http://help.example/", true, true);
                // After Init with the same arguments as the drag test, Resizeable(true) then
                // Resizeable(false) must leave no border handler attached. A handler added twice
                // would survive one removal and still resize the form.
                form.Resizeable(true);
                form.Resizeable(false);
                form.Show();
                Pump(100);
                int height = form.Height;
                DragBottomBorder(form, form.Bottom + 60);
                Assert.Equal(height, form.Height);
            }
        }

        [Fact]
        public void SplashTakesMessagesAndClosesFromAnotherThread()
        {
            Splash splash = new Splash(true);
            Label txt = Find<Label>(splash, "txt");
            Assert.Equal("Loading...", txt.Text);
            Assert.NotNull(splash.image.Image);
            Thread worker = new Thread(() =>
            {
                splash.SetMessage("Opening the database...");
                splash.TSClose();
            });
            // Starting the worker from Shown means its cross-thread calls reach a splash that is
            // already displayed; Join then waits for the worker before the text and visibility are
            // checked.
            splash.Shown += (sender, e) => worker.Start();
            splash.StartSplash();
            worker.Join();
            Assert.Equal("Opening the database...", txt.Text);
            Assert.False(splash.Visible);
            splash.Dispose();
        }

        [Fact]
        public void ThinkingAnimationLightsOneIconAtATimeInTurn()
        {
            using (Form form = new Form())
            {
                ThinkingAnimation animation = new ThinkingAnimation();
                form.Controls.Add(animation);
                form.Show();
                PictureBox[] lit = new PictureBox[6];
                for (int i = 0; i < 6; i++) lit[i] = Find<PictureBox>(animation, "pbColor" + (i + 1));
                // Gives the index of the one visible icon, or -1 if none is visible.
                Func<int> litIndex = () => Array.FindIndex(lit, p => p.Visible);
                List<int> seen = new List<int> { litIndex() };
                animation.Start();
                Assert.True(animation.Running);
                Stopwatch watch = Stopwatch.StartNew();
                // Records each change of the lit index until eight are seen, which is a full cycle
                // of six plus a wrap to 0 and 1. The 6-second cap keeps a stuck animation from
                // hanging the run.
                while (seen.Count < 8 && watch.ElapsedMilliseconds < 6000)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                    // Checked on every pass, so two icons lit at once, or none, fails right away.
                    Assert.Single(lit, p => p.Visible);
                    if (litIndex() != seen[seen.Count - 1]) seen.Add(litIndex());
                }
                Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 0, 1 }, seen);
                animation.Stop();
                Assert.False(animation.Running);
                // After Stop, the lit icon must stay the same through 700 ms of pumping.
                int kept = litIndex();
                Pump(700);
                Assert.Equal(kept, litIndex());
            }
        }

        /// <summary>
        /// Records every message that reaches default window processing, so a message that WndProc
        /// swallows never shows up in Reached.
        /// </summary>
        private class CopyProbe : PrintableRichTextBox
        {
            public readonly List<int> Reached = new List<int>();
            protected override void DefWndProc(ref Message m)
            {
                Reached.Add(m.Msg);
                base.DefWndProc(ref m);
            }
            /// <summary>
            /// Reading Handle creates the window if needed; the message goes straight to WndProc
            /// without passing through the queue.
            /// </summary>
            public void Send(int msg)
            {
                Message m = Message.Create(Handle, msg, IntPtr.Zero, IntPtr.Zero);
                WndProc(ref m);
            }
        }

        [Fact]
        public void PrintableRichTextBoxSwallowsOnlyCopy()
        {
            // WM_COPY must stop before DefWndProc, while an ordinary message such as WM_SETFONT
            // still gets there.
            const int WM_COPY = 0x0301, WM_SETFONT = 0x30;
            using (CopyProbe box = new CopyProbe())
            {
                box.Send(WM_COPY);
                Assert.DoesNotContain(WM_COPY, box.Reached);
                box.Send(WM_SETFONT);
                Assert.Contains(WM_SETFONT, box.Reached);
            }
        }
    }
}
