namespace Loop.Core.Social.Dto
{
    /// <summary>
    /// Time window for insight queries, from the last day up to the last year.
    /// </summary>
    public enum InsightsTimeRange
    {
        Day,
        Week,
        Month,
        ThreeMonths,
        SixMonths,
        Year
    }
}
