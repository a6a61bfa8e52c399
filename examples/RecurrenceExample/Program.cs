/*
 * Loads a Recurrence from the XML file named by the first non-flag argument and lists its next due
 * dates. With --edit it first shows the recurrence in RecurringForm. Each due date found becomes
 * the starting point for the next search, up to COUNT dates.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Veltevik.Util.Recurring;

namespace RecurrenceExample
{
    /// <summary>
    /// Reads a Recurrence XML file and prints its next due dates after a date. With --edit it first
    /// opens RecurringForm on the recurrence and prints what the dialog gave back.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            bool edit = Array.IndexOf(args, "--edit") >= 0;
            // Removing "--edit" wherever it appears keeps the positional order file, after date,
            // count.
            string[] rest = Array.FindAll(args, a => a != "--edit");
            if (rest.Length < 1)
            {
                Console.Error.WriteLine("usage: RecurrenceExample.exe FILE.xml [AFTER yyyy-MM-dd] [COUNT] [--edit]");
                return 2;
            }
            XmlSerializer serializer = new XmlSerializer(typeof(Recurrence));
            Recurrence recurrence;
            using (StreamReader reader = new StreamReader(rest[0]))
            {
                recurrence = (Recurrence)serializer.Deserialize(reader);
            }
            // DateTime.Parse uses the current culture, which accepts the yyyy-MM-dd form given in
            // the usage line.
            DateTime after = rest.Length > 1 ? DateTime.Parse(rest[1]) : DateTime.Today;
            int count = rest.Length > 2 ? int.Parse(rest[2]) : 5;

            if (edit)
            {
                RecurringForm form = new RecurringForm();
                form.Init(recurrence);
                DialogResult result = form.ShowDialog();
                // Abort ends the program with success and lists no dates.
                if (result == DialogResult.Abort)
                {
                    Console.WriteLine("The recurrence was removed.");
                    return 0;
                }
                // Only OK replaces the loaded recurrence and echoes it to standard output as XML.
                // Any other result lists dates from the recurrence as it was read.
                if (result != DialogResult.OK)
                {
                    Console.WriteLine("Cancelled: the recurrence is unchanged.");
                }
                else
                {
                    recurrence = form.GetRecurrence();
                    serializer.Serialize(Console.Out, recurrence);
                    Console.WriteLine();
                }
            }

            for (int i = 0; i < count; i++)
            {
                DateTime next = recurrence.GetNextDueDate(after);
                // A MinValue result stops the listing before COUNT dates are printed.
                if (next == DateTime.MinValue)
                {
                    Console.WriteLine("No further due dates.");
                    break;
                }
                Console.WriteLine(next.ToString("yyyy-MM-dd dddd"));
                // Chaining: with count 3, the second search starts at the first date found and the
                // third at the second.
                after = next;
            }
            return 0;
        }
    }
}
