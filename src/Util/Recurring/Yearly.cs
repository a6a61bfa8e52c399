using System;
using System.Xml.Serialization;
namespace Veltevik.Util.Recurring
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class Yearly : RuleModifier
    {
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string DayCount;
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string Month;

        public Yearly()
        {
        }

        protected override double GetDaysIncrement(System.DateTime last)
        {
            return (last.AddYears(1) - last).Days;
        }

        protected override System.DateTime GetNextDate(int day_unused, int month_unused, int year)
        {
            int month = int.Parse(Month);
            int day = int.Parse(DayCount);
            // A day past the month's end, such as 29 February in a common year, falls on its last day.
            return new System.DateTime(year, month, Math.Min(day, DateTime.DaysInMonth(year, month)));
        }
    }
}
