namespace Veltevik.Util.Recurring {
   using System;
   using System.Xml.Serialization;

  ///<remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
  [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
  public class Recurrence {

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public Daily Daily;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public Weekly Weekly;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public Monthly Monthly;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public MonthlyDay MonthlyDay;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public Yearly Yearly;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public YearlyDay YearlyDay;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public Rule Rule;

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Type;

    internal RECUR_TYPE GetRecurType {
      get { return getRecurType(this.Type); }
    }



    /// <summary>
    /// Calculates the next recurrence based on the invoking instance and the <I>now</I> value.<BR/>
    ///<I>now</I> is the basis from which to calculate the next recurrence.<BR/>
    ///The return value is the next datetime to trigger an event based on this 
    /// recurrence.<BR/> The value Datetime.MinValue is returned if no recurrence can be 
    /// calculated based on input.
    /// </summary>
    /// <param name="now"> the starting value from which to calculate the next 
    /// recurrence.  Should normally be <I>now()</I></param>
    /// <returns>the next datetime to trigger an event based on this 
    /// recurrence.</returns>
    public DateTime GetNextDueDate(DateTime now) {
      if (Rule.AfterEndDate(now)) return DateTime.MinValue;
      RuleModifier current = GetCurrent();
      if (current == null) return DateTime.MinValue;
      else return current.GetNextRecurrence(this.Rule, now);
    }

    private RuleModifier GetCurrent() {
      RECUR_TYPE type = getRecurType(Type);
      switch (type) {
        case RECUR_TYPE.DAILY:       return Daily;
        case RECUR_TYPE.WEEKLY:      return Weekly;
        case RECUR_TYPE.MONTHLY:     return Monthly;
        case RECUR_TYPE.MONTHLYDAY:  return MonthlyDay;
        case RECUR_TYPE.YEARLY:      return Yearly;
        case RECUR_TYPE.YEARLYDAY:   return YearlyDay;
        default: return null;
      }
    }

    static internal string getTypeName(RECUR_TYPE type) {
      switch (type) {
        case RECUR_TYPE.DAILY:       return "Daily";
        case RECUR_TYPE.WEEKLY:      return "Weekly";
        case RECUR_TYPE.MONTHLY:     return "Monthly";
        case RECUR_TYPE.MONTHLYDAY:  return "MonthlyDay";
        case RECUR_TYPE.YEARLY:      return "Yearly";
        case RECUR_TYPE.YEARLYDAY:   return "YearlyDay";
        default: return "Weekly";
      }
    }

    static internal string getDayName(DAYS type) {
      switch (type) {
        case DAYS.SUNDAY:       return "Sunday";
        case DAYS.MONDAY:       return "Monday";
        case DAYS.TUESDAY:      return "Tuesday";
        case DAYS.WEDNESDAY:    return "Wednesday";
        case DAYS.THURSDAY:     return "Thursday";
        case DAYS.FRIDAY:       return "Friday";
        case DAYS.SATURDAY:     return "Saturday";
        default: return "Weekly";
      }
    }

    static internal RECUR_TYPE getRecurType(string type) {
      switch (type) {
        case "Daily": return RECUR_TYPE.DAILY;
        case "Weekly": return RECUR_TYPE.WEEKLY;
        case "Monthly": return RECUR_TYPE.MONTHLY;
        case "MonthlyDay": return RECUR_TYPE.MONTHLYDAY;
        case "Yearly": return RECUR_TYPE.YEARLY;
        case "YearlyDay": return RECUR_TYPE.YEARLYDAY;
        default: throw new ArgumentException("Unknown RECUR_TYPE: " + type);
      }
    }

    static internal DAYS getDay(string type) {
      switch (type) {
        case "Sunday": return DAYS.SUNDAY;
        case "Monday": return DAYS.MONDAY;
        case "Tuesday": return DAYS.TUESDAY;
        case "Wednesday": return DAYS.WEDNESDAY;
        case "Thursday": return DAYS.THURSDAY;
        case "Friday": return DAYS.FRIDAY;
        case "Saturday": return DAYS.SATURDAY;
        default: throw new ArgumentException("Unknown day type: " + type);
      }
    }

    static internal int getDayInt(string type) {
      switch (type) {
        case "Sunday": return 0;
        case "Monday": return 1;
        case "Tuesday": return 2;
        case "Wednesday": return 3;
        case "Thursday": return 4;
        case "Friday": return 5;
        case "Saturday": return 6;
        default: throw new ArgumentException("Unknown recurrence type: " + type);
      }
    }

    internal Recurrence() {}
  }
}
