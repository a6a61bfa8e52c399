using System;
using System.Xml.Serialization;
namespace Veltevik.Util.Recurring
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class Daily : RuleModifier
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Weekdays;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WeekdaysSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string DayCount;

        private DAYS[] weekDays = new DAYS[] { DAYS.MONDAY, DAYS.TUESDAY, DAYS.WEDNESDAY, DAYS.THURSDAY, DAYS.FRIDAY };

        public Daily()
        {
        }
        protected override double GetDaysIncrement(System.DateTime last)
        {
            if (WeekdaysSpecified && Weekdays)
            {
                return GetDaysIncrementByDay(weekDays, last);    
            }
            // ok it is by number of day so return it here.
            int count = int.Parse(DayCount);
            DateTime next = last.AddDays(count);
            return (next - last).Days;
        }

        protected override System.DateTime GetNextDate(int day, int month, int year)
        {
            return new System.DateTime(year, month, day);
        }
    }
}
