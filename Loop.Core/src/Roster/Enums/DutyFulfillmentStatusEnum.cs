namespace Loop.Core.Roster.Enums
{
    /// <summary>
    /// A location duty's fulfilment status, compared by its lower-case name with the status text
    /// that the roster service sends (e.g. "vacant").
    /// </summary>
    public enum DutyFulfillmentStatusEnum
    {
        Vacant
    }
}
