namespace SyncHelper
{
    /// <summary>
    /// Values of SyncSchedule.Type; its default of 2 is Recurring.
    /// </summary>
    public enum ScheduleType
    {
        Manual = 0,
        OneTime = 1,
        Recurring = 2
    }

    /// <summary>
    /// Values of SyncSchedule.IntervalSpan: the unit of SyncSchedule.Interval.
    /// </summary>
    public enum ScheduleInterval
    {
        Minutes = 0,
        Hours = 1,
        Days = 2,
        Weeks = 3
    }
}
