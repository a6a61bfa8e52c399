/*
 * Edits one recurrence. A type combo picks which of six panels is visible; all six sit at the same
 * spot. A range group holds the start date, an optional end date and an occurrence limit. Init
 * first resets every field through ShowDefaults, then copies in whatever the recurrence's
 * string-valued elements hold, parsing and clamping numbers. Save goes the other way: it rebuilds
 * only the selected type's element and writes numbers back as strings. Panels, combo items and
 * RECUR_TYPE share one index order, so cmbType.SelectedIndex doubles as the panel index.
 */
namespace Veltevik.Util.Recurring {
  using System;
  using System.Drawing;
  using System.Globalization;
  using System.Windows.Forms;

  /// <summary>
  /// Shows a Recurrence for editing. Init only shows the given recurrence's values; nothing is
  /// written into it until Save, which creates a new Recurrence and Rule when there was none.
  /// RecurringForm lays its buttons over the strip from y = 260, so every field stays above it.
  /// </summary>
  public class RecurringControl : UserControl {
    /// <summary>
    /// These texts are stored as-is in WeekCount by Save and matched back by SetChoice in Init, so
    /// they are the saved values.
    /// </summary>
    private static readonly string[] WEEK_NAMES = { "First", "Second", "Third", "Fourth", "Last" };

    private Recurrence recurrence;
    private ComboBox cmbType;
    /// <summary>
    /// Index i holds the panel for (RECUR_TYPE)i.
    /// </summary>
    private Panel[] typePanels;
    private RadioButton rbDailyEvery;
    private RadioButton rbDailyWeekdays;
    private NumericUpDown nudDailyDays;
    private NumericUpDown nudWeeks;
    /// <summary>
    /// Index i is the checkbox for weekday (DAYS)i, Sunday = 0, the same numbers Weekly.Days holds.
    /// </summary>
    private CheckBox[] chkWeekDays;
    private NumericUpDown nudMonthlyDay;
    private NumericUpDown nudMonthlyMonths;
    private ComboBox cmbMonthlyDayWeek;
    private ComboBox cmbMonthlyDayDay;
    private NumericUpDown nudMonthlyDayMonths;
    private ComboBox cmbYearlyMonth;
    private NumericUpDown nudYearlyDay;
    private ComboBox cmbYearlyDayWeek;
    private ComboBox cmbYearlyDayDay;
    private ComboBox cmbYearlyDayMonth;
    private DateTimePicker dtpStart;
    private CheckBox chkEndDate;
    private DateTimePicker dtpEndDate;
    private NumericUpDown nudOccurrences;

    public RecurringControl() {
      InitializeComponent();
      // Init(null) runs ShowDefaults. Its selection of Weekly raises SelectedIndexChanged, which
      // hides the other five panels that start out visible.
      Init(null);
    }

    /// <summary>
    /// The setter only swaps the reference and does not refresh the fields; use Init to show a
    /// recurrence.
    /// </summary>
    public Recurrence Recurrence {
      get { return recurrence; }
      set { recurrence = value; }
    }

    /// <summary>
    /// dayChoices puts EveryDay, WorkDays and WeekendDays first and the seven day names from index
    /// 3, so dayChoices[i + 3] names (DAYS)i. The weekday checkboxes use only that tail, four per
    /// row in two rows.
    /// </summary>
    private void InitializeComponent() {
      string[] typeNames = new string[6];
      for (int i = 0; i < typeNames.Length; i++) typeNames[i] = Recurrence.getTypeName((RECUR_TYPE)i);
      string[] dayChoices = new string[10];
      dayChoices[0] = "EveryDay";
      dayChoices[1] = "WorkDays";
      dayChoices[2] = "WeekendDays";
      for (int i = 0; i < 7; i++) dayChoices[i + 3] = Recurrence.getDayName((DAYS)i);
      string[] months = new string[12];
      Array.Copy(CultureInfo.InvariantCulture.DateTimeFormat.MonthNames, months, 12);

      this.SuspendLayout();
      GroupBox grpPattern = new GroupBox();
      grpPattern.Text = "Recurrence pattern";
      grpPattern.Location = new Point(3, 3);
      grpPattern.Size = new Size(458, 150);
      AddLabel(grpPattern, "Recurs:", 10, 23);
      cmbType = AddChoice(grpPattern, "cmbType", 70, 20, 130, typeNames);
      cmbType.SelectedIndexChanged += new EventHandler(cmbType_SelectedIndexChanged);
      typePanels = new Panel[6];
      for (int i = 0; i < typePanels.Length; i++) {
        typePanels[i] = new Panel();
        typePanels[i].Name = "pnl" + typeNames[i];
        typePanels[i].Location = new Point(6, 50);
        typePanels[i].Size = new Size(446, 94);
        grpPattern.Controls.Add(typePanels[i]);
      }

      Panel daily = typePanels[(int)RECUR_TYPE.DAILY];
      rbDailyEvery = AddRadio(daily, "rbDailyEvery", "Every", 4, 4);
      nudDailyDays = AddNumber(daily, "nudDailyDays", 80, 4, 1, 999);
      AddLabel(daily, "day(s)", 140, 7);
      rbDailyWeekdays = AddRadio(daily, "rbDailyWeekdays", "Every weekday", 4, 32);

      Panel weekly = typePanels[(int)RECUR_TYPE.WEEKLY];
      AddLabel(weekly, "Recur every", 4, 7);
      nudWeeks = AddNumber(weekly, "nudWeeks", 80, 4, 1, 99);
      AddLabel(weekly, "week(s) on:", 140, 7);
      chkWeekDays = new CheckBox[7];
      for (int i = 0; i < chkWeekDays.Length; i++) {
        chkWeekDays[i] = new CheckBox();
        chkWeekDays[i].Name = "chk" + dayChoices[i + 3];
        chkWeekDays[i].Text = dayChoices[i + 3];
        chkWeekDays[i].Location = new Point(4 + (i % 4) * 105, 34 + (i / 4) * 26);
        chkWeekDays[i].Size = new Size(100, 22);
        weekly.Controls.Add(chkWeekDays[i]);
      }

      Panel monthly = typePanels[(int)RECUR_TYPE.MONTHLY];
      AddLabel(monthly, "Day", 4, 7);
      nudMonthlyDay = AddNumber(monthly, "nudMonthlyDay", 50, 4, 1, 31);
      AddLabel(monthly, "of every", 110, 7);
      nudMonthlyMonths = AddNumber(monthly, "nudMonthlyMonths", 170, 4, 1, 99);
      AddLabel(monthly, "month(s)", 230, 7);

      Panel monthlyDay = typePanels[(int)RECUR_TYPE.MONTHLYDAY];
      AddLabel(monthlyDay, "The", 4, 7);
      cmbMonthlyDayWeek = AddChoice(monthlyDay, "cmbMonthlyDayWeek", 50, 4, 80, WEEK_NAMES);
      cmbMonthlyDayDay = AddChoice(monthlyDay, "cmbMonthlyDayDay", 136, 4, 100, dayChoices);
      AddLabel(monthlyDay, "of every", 244, 7);
      nudMonthlyDayMonths = AddNumber(monthlyDay, "nudMonthlyDayMonths", 304, 4, 1, 99);
      AddLabel(monthlyDay, "month(s)", 364, 7);

      Panel yearly = typePanels[(int)RECUR_TYPE.YEARLY];
      AddLabel(yearly, "Every", 4, 7);
      cmbYearlyMonth = AddChoice(yearly, "cmbYearlyMonth", 50, 4, 100, months);
      nudYearlyDay = AddNumber(yearly, "nudYearlyDay", 156, 4, 1, 31);

      Panel yearlyDay = typePanels[(int)RECUR_TYPE.YEARLYDAY];
      AddLabel(yearlyDay, "The", 4, 7);
      cmbYearlyDayWeek = AddChoice(yearlyDay, "cmbYearlyDayWeek", 50, 4, 80, WEEK_NAMES);
      cmbYearlyDayDay = AddChoice(yearlyDay, "cmbYearlyDayDay", 136, 4, 100, dayChoices);
      AddLabel(yearlyDay, "of", 244, 7);
      cmbYearlyDayMonth = AddChoice(yearlyDay, "cmbYearlyDayMonth", 270, 4, 100, months);

      GroupBox grpRange = new GroupBox();
      grpRange.Text = "Range of recurrence";
      grpRange.Location = new Point(3, 156);
      grpRange.Size = new Size(458, 98);
      AddLabel(grpRange, "Start:", 10, 23);
      dtpStart = AddDate(grpRange, "dtpStart", 70, 20);
      chkEndDate = new CheckBox();
      chkEndDate.Name = "chkEndDate";
      chkEndDate.Text = "End by:";
      chkEndDate.Location = new Point(230, 20);
      chkEndDate.Size = new Size(70, 22);
      chkEndDate.CheckedChanged += new EventHandler(chkEndDate_CheckedChanged);
      grpRange.Controls.Add(chkEndDate);
      dtpEndDate = AddDate(grpRange, "dtpEndDate", 305, 20);
      AddLabel(grpRange, "Occurrences (0 = no limit):", 10, 57);
      nudOccurrences = AddNumber(grpRange, "nudOccurrences", 180, 54, 0, 9999);

      this.Controls.Add(grpPattern);
      this.Controls.Add(grpRange);
      this.Name = "RecurringControl";
      this.Size = new Size(464, 288);
      this.ResumeLayout(false);
    }

    private static void AddLabel(Control parent, string text, int x, int y) {
      Label label = new Label();
      label.Text = text;
      label.AutoSize = true;
      label.Location = new Point(x, y);
      parent.Controls.Add(label);
    }

    private static RadioButton AddRadio(Control parent, string name, string text, int x, int y) {
      RadioButton radio = new RadioButton();
      radio.Name = name;
      radio.Text = text;
      radio.Location = new Point(x, y);
      // Width follows the text length: "Every weekday" (13 characters) gets 150 px, "Every" (5)
      // gets 70.
      radio.Size = new Size(text.Length > 6 ? 150 : 70, 22);
      parent.Controls.Add(radio);
      return radio;
    }

    private static NumericUpDown AddNumber(Control parent, string name, int x, int y, int min, int max) {
      NumericUpDown number = new NumericUpDown();
      number.Name = name;
      number.Minimum = min;
      number.Maximum = max;
      number.Location = new Point(x, y);
      number.Size = new Size(55, 20);
      parent.Controls.Add(number);
      return number;
    }

    private static ComboBox AddChoice(Control parent, string name, int x, int y, int width, string[] items) {
      ComboBox choice = new ComboBox();
      choice.Name = name;
      // DropDownList allows no typed text, so a combo only ever holds one of its items or nothing.
      choice.DropDownStyle = ComboBoxStyle.DropDownList;
      choice.Items.AddRange(items);
      choice.Location = new Point(x, y);
      choice.Size = new Size(width, 21);
      parent.Controls.Add(choice);
      return choice;
    }

    private static DateTimePicker AddDate(Control parent, string name, int x, int y) {
      DateTimePicker date = new DateTimePicker();
      date.Name = name;
      date.Format = DateTimePickerFormat.Short;
      date.Location = new Point(x, y);
      date.Size = new Size(120, 20);
      parent.Controls.Add(date);
      return date;
    }

    /// <summary>
    /// Keeps recur, which may be null, and shows its values; defaults fill what it lacks
    /// (Weekly, starting today, for null).
    /// </summary>
    public void Init(Recurrence recur) {
      this.recurrence = recur;
      // Resetting first means that panels the recurrence has no element for show defaults, not
      // values left from an earlier Init.
      ShowDefaults();
      if (recur == null) return;
      cmbType.SelectedItem = Recurrence.getTypeName(recur.GetRecurType);
      if (recur.Daily != null) {
        SetNumber(nudDailyDays, recur.Daily.DayCount);
        // Weekdays counts only when WeekdaysSpecified is set; otherwise "every N days" is chosen.
        rbDailyWeekdays.Checked = recur.Daily.WeekdaysSpecified && recur.Daily.Weekdays;
        rbDailyEvery.Checked = !rbDailyWeekdays.Checked;
      }
      if (recur.Weekly != null) {
        SetNumber(nudWeeks, recur.Weekly.Weeks);
        foreach (CheckBox chk in chkWeekDays) chk.Checked = false;
        // Days is ';'-separated day numbers. For example, "1;3;5" ticks Monday, Wednesday and
        // Friday. Tokens that are not numbers or fall outside 0..6 are skipped, and null ticks
        // nothing.
        foreach (string token in (recur.Weekly.Days ?? "").Split(';')) {
          int day;
          if (int.TryParse(token, out day) && day >= 0 && day < chkWeekDays.Length) chkWeekDays[day].Checked = true;
        }
      }
      if (recur.Monthly != null) {
        SetNumber(nudMonthlyDay, recur.Monthly.DayCount);
        SetNumber(nudMonthlyMonths, recur.Monthly.MonthCount);
      }
      if (recur.MonthlyDay != null) {
        SetChoice(cmbMonthlyDayWeek, recur.MonthlyDay.WeekCount);
        SetChoice(cmbMonthlyDayDay, recur.MonthlyDay.Day);
        SetNumber(nudMonthlyDayMonths, recur.MonthlyDay.MonthCount);
      }
      if (recur.Yearly != null) {
        SetMonth(cmbYearlyMonth, recur.Yearly.Month);
        SetNumber(nudYearlyDay, recur.Yearly.DayCount);
      }
      if (recur.YearlyDay != null) {
        SetChoice(cmbYearlyDayWeek, recur.YearlyDay.WeekCount);
        SetChoice(cmbYearlyDayDay, recur.YearlyDay.Day);
        SetMonth(cmbYearlyDayMonth, recur.YearlyDay.Month);
      }
      Rule rule = recur.Rule;
      if (rule != null) {
        // Without a specified start, the picker keeps today from ShowDefaults.
        if (rule.StartSpecified) dtpStart.Value = rule.Start;
        chkEndDate.Checked = rule.EndDateSpecified;
        if (rule.EndDateSpecified) dtpEndDate.Value = rule.EndDate;
        SetNumber(nudOccurrences, rule.NumRecurrences);
      }
    }

    private void ShowDefaults() {
      DateTime today = DateTime.Today;
      cmbType.SelectedItem = Recurrence.getTypeName(RECUR_TYPE.WEEKLY);
      rbDailyEvery.Checked = true;
      nudDailyDays.Value = 1;
      nudWeeks.Value = 1;
      // Only today's weekday is ticked by default.
      for (int i = 0; i < chkWeekDays.Length; i++) chkWeekDays[i].Checked = (i == (int)today.DayOfWeek);
      nudMonthlyDay.Value = today.Day;
      nudMonthlyMonths.Value = 1;
      cmbMonthlyDayWeek.SelectedIndex = 0;
      // The cast works because DAYS shares DayOfWeek's numbers.
      cmbMonthlyDayDay.SelectedItem = Recurrence.getDayName((DAYS)today.DayOfWeek);
      nudMonthlyDayMonths.Value = 1;
      cmbYearlyMonth.SelectedIndex = today.Month - 1;
      nudYearlyDay.Value = today.Day;
      cmbYearlyDayWeek.SelectedIndex = 0;
      cmbYearlyDayDay.SelectedItem = Recurrence.getDayName((DAYS)today.DayOfWeek);
      cmbYearlyDayMonth.SelectedIndex = today.Month - 1;
      dtpStart.Value = today;
      chkEndDate.Checked = false;
      dtpEndDate.Value = today;
      // Set directly because Checked staying false raises no CheckedChanged, so the handler would
      // not disable the picker.
      dtpEndDate.Enabled = false;
      nudOccurrences.Value = 0;
    }

    private static void SetNumber(NumericUpDown number, string value) {
      int parsed;
      // NumericUpDown.Value throws outside Minimum..Maximum, hence the clamp. For example, "45" in
      // nudMonthlyDay (1..31) shows 31, "0" in nudDailyDays shows 1, and text that is not an
      // integer leaves the default.
      if (int.TryParse(value, out parsed)) number.Value = Math.Max(number.Minimum, Math.Min(number.Maximum, parsed));
    }

    private static void SetChoice(ComboBox choice, string value) {
      int index = choice.Items.IndexOf(value);
      if (index >= 0) choice.SelectedIndex = index;
    }

    private static void SetMonth(ComboBox choice, string value) {
      int month;
      // Months are stored 1-based: "3" selects index 2, the third invariant month name.
      if (int.TryParse(value, out month) && month >= 1 && month <= 12) choice.SelectedIndex = month - 1;
    }

    /// <summary>
    /// Writes the shown values into Recurrence: the chosen type's element, made anew, with the
    /// other five left null, and the rule.
    /// </summary>
    public void Save() {
      // When Init was given null, Save creates the object, and the Recurrence property then
      // returns it.
      if (recurrence == null) recurrence = new Recurrence();
      if (recurrence.Rule == null) recurrence.Rule = new Rule();
      RECUR_TYPE type = Recurrence.getRecurType((string)cmbType.SelectedItem);
      recurrence.Type = Recurrence.getTypeName(type);
      // All six are cleared first, so values typed on panels other than the selected one are
      // dropped.
      recurrence.Daily = null;
      recurrence.Weekly = null;
      recurrence.Monthly = null;
      recurrence.MonthlyDay = null;
      recurrence.Yearly = null;
      recurrence.YearlyDay = null;
      switch (type) {
        case RECUR_TYPE.DAILY:
          recurrence.Daily = new Daily();
          recurrence.Daily.DayCount = Number(nudDailyDays);
          recurrence.Daily.Weekdays = rbDailyWeekdays.Checked;
          // Always set, so Init's WeekdaysSpecified && Weekdays check reads the saved choice back.
          recurrence.Daily.WeekdaysSpecified = true;
          break;
        case RECUR_TYPE.WEEKLY:
          recurrence.Weekly = new Weekly();
          recurrence.Weekly.Weeks = Number(nudWeeks);
          string days = "";
          foreach (CheckBox chk in chkWeekDays) {
            // Ticked days are joined with ';', the form Init splits. With none ticked, Days is "".
            if (chk.Checked) days += (days.Length > 0 ? ";" : "") + Recurrence.getDayInt(chk.Text);
          }
          recurrence.Weekly.Days = days;
          break;
        case RECUR_TYPE.MONTHLY:
          recurrence.Monthly = new Monthly();
          recurrence.Monthly.DayCount = Number(nudMonthlyDay);
          recurrence.Monthly.MonthCount = Number(nudMonthlyMonths);
          break;
        case RECUR_TYPE.MONTHLYDAY:
          recurrence.MonthlyDay = new MonthlyDay();
          // Stores the shown text, for example "Last", not a number.
          recurrence.MonthlyDay.WeekCount = (string)cmbMonthlyDayWeek.SelectedItem;
          recurrence.MonthlyDay.Day = (string)cmbMonthlyDayDay.SelectedItem;
          recurrence.MonthlyDay.MonthCount = Number(nudMonthlyDayMonths);
          break;
        case RECUR_TYPE.YEARLY:
          recurrence.Yearly = new Yearly();
          recurrence.Yearly.Month = (cmbYearlyMonth.SelectedIndex + 1).ToString();
          recurrence.Yearly.DayCount = Number(nudYearlyDay);
          break;
        case RECUR_TYPE.YEARLYDAY:
          recurrence.YearlyDay = new YearlyDay();
          recurrence.YearlyDay.WeekCount = (string)cmbYearlyDayWeek.SelectedItem;
          recurrence.YearlyDay.Day = (string)cmbYearlyDayDay.SelectedItem;
          recurrence.YearlyDay.Month = (cmbYearlyDayMonth.SelectedIndex + 1).ToString();
          break;
      }
      Rule rule = recurrence.Rule;
      // .Date drops the picker's time of day.
      rule.Start = dtpStart.Value.Date;
      rule.StartSpecified = true;
      // With the box unchecked, EndDate keeps its old value and only the flag says it is unused.
      rule.EndDateSpecified = chkEndDate.Checked;
      if (chkEndDate.Checked) rule.EndDate = dtpEndDate.Value.Date;
      rule.NumRecurrences = Number(nudOccurrences);
    }

    private static string Number(NumericUpDown number) {
      // The pickers allow no decimals, so the int cast loses nothing; for example, 12 becomes
      // "12".
      return ((int)number.Value).ToString();
    }

    private void cmbType_SelectedIndexChanged(object sender, EventArgs e) {
      // Relies on typePanels and cmbType items sharing the RECUR_TYPE order.
      for (int i = 0; i < typePanels.Length; i++) typePanels[i].Visible = (i == cmbType.SelectedIndex);
    }

    private void chkEndDate_CheckedChanged(object sender, EventArgs e) {
      dtpEndDate.Enabled = chkEndDate.Checked;
    }
  }
}
