using System.Xml.Serialization;
namespace Veltevik.Util.Recurring
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class Weekly : RuleModifier
    {
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string Weeks;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Days;

        private DAYS[] days;

        public Weekly()
        {
        }

        protected override double GetDaysIncrement(System.DateTime last)
        {
            // find the next matching day from last; when that leaves last's week (weeks run
            // Sunday to Saturday, as DAYS numbers them), skip the weeks in between.
            int weeks = int.Parse(this.Weeks);
            if (days == null)
            {
                days = GetDays();
            }
            double inc = GetDaysIncrementByDay(days, last);
            if ((int)last.DayOfWeek + inc >= 7)
            {
                inc += 7 * (weeks - 1);
            }
            return inc;
        }
        private DAYS[] GetDays()
        {
            // days format is a list of day numbers separated by ';'
            string[] tokens = Days.Split(';');
            DAYS[] days = new DAYS[tokens.Length];
            for (int i = 0; i < tokens.Length; i++)
            {
                int day = 1;
                int.TryParse(tokens[i], out day);
                days[i] = GetDay(day);
            }
            return days;
        }

        private DAYS GetDay(int day)
        {
            return (DAYS)day;
        }

        protected override System.DateTime GetNextDate(int day, int month, int year)
        {
            if (days == null)
            {
                days = GetDays();
            }
            System.DateTime result = new System.DateTime(year, month, day);
            // make sure that the date is the correct day of the week.
            DAYS currentday = (DAYS)result.DayOfWeek;
            if (!DayMatch(days, currentday))
            {
                double inc = GetDaysIncrement(result);
                result = result.AddDays(inc);
                return result;
            }
            return result;
        }
    }
}
