/*
 * Recurrence kinds; RecurringControl orders its six panels by these values.
 */
namespace Veltevik.Util.Recurring
{
    public enum RECUR_TYPE
    {
        DAILY,
        WEEKLY,
        MONTHLY,
        MONTHLYDAY,
        YEARLY,
        YEARLYDAY
    }
}
