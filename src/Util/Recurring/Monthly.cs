using System;
using System.Xml.Serialization;
namespace Veltevik.Util.Recurring
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class Monthly : RuleModifier
    {
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string DayCount;
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string MonthCount;

        public Monthly()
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
            int day = int.Parse(DayCount);
            // A day past the month's end, such as 31 in April, falls on its last day.
            return new System.DateTime(year, month, Math.Min(day, DateTime.DaysInMonth(year, month)));
        }
    }
}
