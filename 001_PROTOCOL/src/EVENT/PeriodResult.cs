namespace EVENT
{
    /// <summary>
    /// Where a time stands against an event's period (EventPeriod.ValidationCheck): before its
    /// start, inside it (result time included), or past it.
    /// </summary>
    public enum PeriodResult
    {
        WAITING,
        PROCESSING,
        EXPIRED,
    }
}
