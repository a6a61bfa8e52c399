namespace Veltevik.Util.Recurring
{
    /// <summary>
    /// The match number GetDateTimeByWeekNumber counts to; 5 or more means the last match.
    /// </summary>
    public enum MONTHLYDAYSWEEKS
    {
        FIRST = 1,
        SECOND = 2,
        THIRD = 3,
        FOURTH = 4,
        LAST = 5
    }
}
