namespace Veltevik.Util.Recurring
{
    /// <summary>
    /// The weekdays keep the numbers of System.DayOfWeek, so either casts straight to the other.
    /// </summary>
    public enum DAYS
    {
        SUNDAY = 0,
        MONDAY = 1,
        TUESDAY = 2,
        WEDNESDAY = 3,
        THURSDAY = 4,
        FRIDAY = 5,
        SATURDAY = 6,
        EVERYDAY,
        WORKDAYS,
        WEEKENDDAYS
    }
}
