using System;
using System.Xml.Serialization;
namespace Veltevik.Util.Recurring
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class MonthlyDay : RuleModifier
    {
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string MonthCount;
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string WeekCount; // weeks enums
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string Day; // day enums

        public MonthlyDay()
        {
        }

        protected override double GetDaysIncrement(System.DateTime last)
        {
            int monthcount = int.Parse(MonthCount);
            DateTime next = last.AddMonths(monthcount);
            return (next - last).Days;
        }

        protected override System.DateTime GetNextDate(int day_unused, int month, int year)
        {
            // monthcount is after the current month.
            int monthcount = int.Parse(MonthCount);
            month = month + monthcount - 1;
            while (month > 12)
            {
                year++;
                month = month - 12;
            }
            int weeksnumber = GetWeekNumber(WeekCount.ToString());
            DayOfWeek[] days = GetDays(Day.ToString());

            return GetDateTimeByWeekNumber(days, weeksnumber, month, year);
        }
    }
}
