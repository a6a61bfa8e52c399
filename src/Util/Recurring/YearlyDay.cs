using System;
using System.Xml.Serialization;
namespace Veltevik.Util.Recurring
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class YearlyDay : RuleModifier
    {
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string Month;
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string WeekCount; // weeks enums
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string Day; // day enums

        public YearlyDay()
        {
        }

        protected override double GetDaysIncrement(System.DateTime last)
        {
            return (last.AddYears(1) - last).Days;
        }

        protected override System.DateTime GetNextDate(int day_unused, int month_unused, int year)
        {
            int month = int.Parse(Month);

            int weeksnumber = GetWeekNumber(WeekCount.ToString());
            DayOfWeek[] days = GetDays(Day.ToString());

            return GetDateTimeByWeekNumber(days, weeksnumber, month, year);
        }
    }
}
