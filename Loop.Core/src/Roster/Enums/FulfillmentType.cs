namespace Loop.Core.Roster.Enums
{
    /// <summary>
    /// Values are implicit, so the order must match the SolveZoODataEnums copy.
    /// </summary>
    public enum FulfillmentType
    {
        Local,
        Bank,
        Agency
    }
}
