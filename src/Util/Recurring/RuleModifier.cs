/*
 * Finds the next date of a recurring rule. GetNextRecurrence walks forward from the rule's start.
 * At each step the subclass's GetNextDate turns the current date's day, month and year into a
 * candidate, and GetDaysIncrement says how far to step next. The walk stops when a candidate lies
 * after the requested time or the rule runs out. The other methods help subclasses: they turn week
 * and day names into numbers and DayOfWeek sets, pick the nth or last matching weekday of a month,
 * and measure the gap to the nearest listed weekday.
 */
using System;
using System.Xml.Serialization;

namespace Veltevik.Util.Recurring
{
    public abstract class RuleModifier
    {
        protected abstract DateTime GetNextDate(int day, int month, int year);
        protected abstract double GetDaysIncrement(DateTime last);

        /// <summary>
        /// Returns DateTime.MinValue when the rule has no occurrence after the given time, either
        /// because the first later candidate passes the rule's end or because the recurrence count
        /// is used up first.
        /// </summary>
        internal DateTime GetNextRecurrence(Rule rule, DateTime after)
        {
            DateTime next = rule.Start;
            int numRecurrences = 0;
            // A null count leaves numRecurrences at 0, which the limit check below treats as no
            // limit.
            if (rule.NumRecurrences != null)
            {
                numRecurrences = int.Parse(rule.NumRecurrences);
            }
            int found = 0;
            while (true)
            {
                int day = next.Day;
                int month = next.Month;
                int year = next.Year;
                DateTime nextDate = GetNextDate(day, month, year);

                // The test is strictly later, so a candidate equal to after counts as already
                // taken and is stepped past.
                if (nextDate > after)
                {
                    // Only the first later candidate is tested against the end date, and past it
                    // the result is MinValue rather than the candidate.
                    if (rule.AfterEndDate(nextDate))
                    {
                        return DateTime.MinValue;
                    }
                    return nextDate;
                }
                else
                {
                    found++;
                }
                // found counts only candidates at or before after. Example: with NumRecurrences
                // "3" and three candidates before after, found reaches 3 here and MinValue is
                // returned, even if the next step would have been later.
                if (numRecurrences > 0 && found == numRecurrences)
                {
                    return DateTime.MinValue;
                }
                // The step is taken from next, the walk's own date, not from the candidate
                // GetNextDate returned.
                next = next.AddDays(GetDaysIncrement(next));
            }
        }

        /// <summary>
        /// matchNum 1 to 4 picks the nth day in days, counting from the 1st; 5 or more picks the
        /// last such day. Example: days {Monday}, matchNum 2, in a month whose 1st is a Wednesday:
        /// Mondays fall on the 6th and 13th, so the 13th is returned.
        /// </summary>
        protected DateTime GetDateTimeByWeekNumber(DayOfWeek[] days, int matchNum, int month, int year)
        {
            DateTime next = new DateTime(year, month, 1);
            bool dayMatch = DayMatch(days, next.DayOfWeek);

            // Shortcut for the first day of the month; the counting loop below would return the
            // same date.
            if (matchNum == 1 && dayMatch)
            {
                return next;
            }
            int match = 0;

            if (matchNum >= 5)
            {
                int daysInMonth = DateTime.DaysInMonth(year, month);

                DateTime now = new DateTime(year, month, daysInMonth);

                // Walks back from the month's last day, so the first hit is the latest matching
                // day.
                for (int i = daysInMonth; i > 0; i--)
                {
                    if (DayMatch(days, now.DayOfWeek))
                    {
                        return now;
                    }
                    now = now.Subtract(new TimeSpan(1, 0, 0, 0));
                }
            }
            else
            {
                // The scan can run past the month's end, but when days is not empty every listed
                // weekday occurs four times in the first 28 days, so matchNum 1 to 4 is found
                // inside the month.
                for (int i = 0; i < 31; i++)
                {
                    dayMatch = DayMatch(days, next.DayOfWeek);
                    if (dayMatch)
                    {
                        match++;
                    }
                    if (match == matchNum)
                    {
                        // When matchNum is 0, match equals it from the start, and this test keeps
                        // those non-matching days from being returned.
                        if (dayMatch)
                        {
                            return next;
                        }
                    }
                    next = next.AddDays(1);
                }
            }
            // With no match, the last-day branch leaves next on the 1st and the counting branch
            // leaves it 31 days after the 1st.
            return next;
        }

        /// <summary>
        /// Linear membership test; an empty array matches nothing.
        /// </summary>
        private bool DayMatch(DayOfWeek[] days, DayOfWeek day)
        {
            foreach (DayOfWeek d in days)
            {
                if (d == day)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Same test over DAYS values, reachable from subclasses and from this assembly.
        /// </summary>
        protected internal bool DayMatch(DAYS[] days, DAYS day)
        {
            foreach (DAYS d in days)
            {
                if (d == day)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Maps a week name to its MONTHLYDAYSWEEKS value, matching case-sensitively; names outside
        /// the list, including other casings such as "first", fall through to LAST.
        /// </summary>
        internal int GetWeekNumber(string id)
        {
            switch (id)
            {
                case "None":
                    return (int)MONTHLYDAYSWEEKS.FIRST; // equivalent of first
                case "First":
                    return (int)MONTHLYDAYSWEEKS.FIRST;
                case "Second":
                    return (int)MONTHLYDAYSWEEKS.SECOND;
                case "Third":
                    return (int)MONTHLYDAYSWEEKS.THIRD;
                case "Fourth":
                    return (int)MONTHLYDAYSWEEKS.FOURTH;
                case "Last":
                    return (int)MONTHLYDAYSWEEKS.LAST;
            }
            return (int)MONTHLYDAYSWEEKS.LAST; // equivalent of last
        }

        /// <summary>
        /// Same mapping for day names into DAYS; unknown names fall through to EVERYDAY.
        /// </summary>
        internal int GetDayNumber(string id)
        {
            switch (id)
            {
                case "EveryDay":
                    return (int)DAYS.EVERYDAY;
                case "WorkDays":
                    return (int)DAYS.WORKDAYS;
                case "WeekendDays":
                    return (int)DAYS.WEEKENDDAYS;
                case "Sunday":
                    return (int)DAYS.SUNDAY;
                case "Monday":
                    return (int)DAYS.MONDAY;
                case "Tuesday":
                    return (int)DAYS.TUESDAY;
                case "Wednesday":
                    return (int)DAYS.WEDNESDAY;
                case "Thursday":
                    return (int)DAYS.THURSDAY;
                case "Friday":
                    return (int)DAYS.FRIDAY;
                case "Saturday":
                    return (int)DAYS.SATURDAY;
            }
            return (int)DAYS.EVERYDAY; // equivalent of everyday
        }

        /// <summary>
        /// GetDayNumber always returns one of the cases handled below, so this path never yields
        /// null; an unknown name gives all seven days.
        /// </summary>
        protected DayOfWeek[] GetDays(string id)
        {
            return GetDays(GetDayNumber(id));
        }

        /// <summary>
        /// Turns a DAYS number into the weekdays it covers; group values expand to several days,
        /// and a number with no case returns null.
        /// </summary>
        private DayOfWeek[] GetDays(int id)
        {
            switch (id)
            {
                case (int)DAYS.EVERYDAY:
                    {
                        return new DayOfWeek[7] {
                                DayOfWeek.Sunday,
                                DayOfWeek.Monday,
                                DayOfWeek.Tuesday, 
                                DayOfWeek.Wednesday,
                                DayOfWeek.Thursday,
                                DayOfWeek.Friday,
                                DayOfWeek.Saturday
                            };
                    }
                case (int)DAYS.WORKDAYS:
                    {
                        return new DayOfWeek[5] {
                                DayOfWeek.Monday, 
                                DayOfWeek.Tuesday,
                                DayOfWeek.Wednesday,
                                DayOfWeek.Thursday,
                                DayOfWeek.Friday
                            };
                    }
                case (int)DAYS.WEEKENDDAYS:
                    {
                        return new DayOfWeek[2] {
                                DayOfWeek.Sunday,
                                DayOfWeek.Saturday
                            };
                    }
                case (int)DAYS.SUNDAY:
                    {
                        return new DayOfWeek[1] {
                                DayOfWeek.Sunday
                            };
                    }
                case (int)DAYS.MONDAY:
                    {
                        return new DayOfWeek[1] {
                                DayOfWeek.Monday
                            };
                    }
                case (int)DAYS.TUESDAY:
                    {
                        return new DayOfWeek[1] {
                                DayOfWeek.Tuesday
                            };
                    }
                case (int)DAYS.WEDNESDAY:
                    {
                        return new DayOfWeek[1] {
                                DayOfWeek.Wednesday
                            };
                    }
                case (int)DAYS.THURSDAY:
                    {
                        return new DayOfWeek[1] {
                                DayOfWeek.Thursday
                            };
                    }
                case (int)DAYS.FRIDAY:
                    {
                        return new DayOfWeek[1] {
                                DayOfWeek.Friday
                            };
                    }
                case (int)DAYS.SATURDAY:
                    {
                        return new DayOfWeek[1] {
                                DayOfWeek.Saturday
                            };
                    }
            }
            return null;
        }
        /// <summary>
        /// The nearest specific weekday in days decides. EVERYDAY, WORKDAYS and WEEKENDDAYS
        /// entries are skipped, and 1 is returned when none is found. Example: days
        /// {MONDAY, FRIDAY} from a Tuesday gives 3.
        /// </summary>
        protected double GetDaysIncrementByDay(DAYS[] days, DateTime last)
        {
            // 0 means no weekday seen yet. FindNext always lands 1 to 7 days ahead, so a real gap
            // never equals 0.
            int nearest = 0;

            foreach (DAYS day in days)
            {
                switch (day)
                {
                    case DAYS.SUNDAY:
                        {
                            DateTime nextdate = FindNext(last, DayOfWeek.Sunday);
                            TimeSpan nextspan = nextdate - last;
                            // Keeps the smallest gap; a weekday equal to last's own gives 7, the
                            // same day a week later.
                            if (nearest == 0 || nextspan.Days < nearest) nearest = nextspan.Days;
                            break;
                        }
                    case DAYS.MONDAY:
                        {
                            DateTime nextdate = FindNext(last, DayOfWeek.Monday);
                            TimeSpan nextspan = nextdate - last;
                            if (nearest == 0 || nextspan.Days < nearest) nearest = nextspan.Days;
                            break;
                        }
                    case DAYS.TUESDAY:
                        {
                            DateTime nextdate = FindNext(last, DayOfWeek.Tuesday);
                            TimeSpan nextspan = nextdate - last;
                            if (nearest == 0 || nextspan.Days < nearest) nearest = nextspan.Days;
                            break;
                        }
                    case DAYS.WEDNESDAY:
                        {
                            DateTime nextdate = FindNext(last, DayOfWeek.Wednesday);
                            TimeSpan nextspan = nextdate - last;
                            if (nearest == 0 || nextspan.Days < nearest) nearest = nextspan.Days;
                            break;
                        }
                    case DAYS.THURSDAY:
                        {
                            DateTime nextdate = FindNext(last, DayOfWeek.Thursday);
                            TimeSpan nextspan = nextdate - last;
                            if (nearest == 0 || nextspan.Days < nearest) nearest = nextspan.Days;
                            break;
                        }
                    case DAYS.FRIDAY:
                        {
                            DateTime nextdate = FindNext(last, DayOfWeek.Friday);
                            TimeSpan nextspan = nextdate - last;
                            if (nearest == 0 || nextspan.Days < nearest) nearest = nextspan.Days;
                            break;
                        }
                    case DAYS.SATURDAY:
                        {
                            DateTime nextdate = FindNext(last, DayOfWeek.Saturday);
                            TimeSpan nextspan = nextdate - last;
                            if (nearest == 0 || nextspan.Days < nearest) nearest = nextspan.Days;
                            break;
                        }
                }
            }
            return nearest > 0 ? nearest : 1;
        }

        /// <summary>
        /// Starts from the day after current, so the result is 1 to 7 days later and keeps
        /// current's time of day; from a Friday, asking for Friday gives the next Friday. The loop
        /// ends within seven steps because every weekday recurs weekly.
        /// </summary>
        private DateTime FindNext(DateTime current, DayOfWeek day)
        {
            current = current.AddDays(1);
            while (true)
            {
                if (current.DayOfWeek == day)
                {
                    return current;
                }
                current = current.AddDays(1);
            }
        }
    }
}
