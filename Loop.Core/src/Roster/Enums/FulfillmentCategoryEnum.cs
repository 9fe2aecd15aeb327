namespace Loop.Core.Roster.Enums
{
    /// <summary>
    /// Whether a vacant duty must be filled, compared by its lower-case name with the duty's
    /// fulfilment category name.
    /// </summary>
    public enum FulfillmentCategoryEnum
    {
        Mandatory,
        Optional
    }
}
