namespace Loop.Core.Common.Enums
{
    /// <summary>
    ///     Represents the status of given group for an individual.
    /// </summary>
    [System.Flags]
    public enum GroupMembershipStatus
    {
        /// <summary>
        /// Flag values, so one group can hold several states at once, such as Member and Admin. New
        /// values must be powers of two.
        /// </summary>
        Invited = 1,
        Member = 2,   // User has been added to a group
        Suggested = 4,
        Admin = 8,  // user has the same permissions as the user who created the group
    }
}
