namespace Loop.Core.Roster.Models.Team
{
    /// <summary>
    /// Team Roster filter type definitions
    /// </summary>
    public enum TeamRosterFilterType
    {
        /// <summary>
        /// Search by name
        /// </summary>
        PersonName,

        /// <summary>
        /// Filter by organisation
        /// </summary>
        Organization,

        /// <summary>
        /// Filter by unit
        /// </summary>
        Unit,

        /// <summary>
        /// Filter by team
        /// </summary>
        Team,

        /// <summary>
        /// Filter by grade type
        /// </summary>
        GradeType,

        /// <summary>
        /// Filter by shift type
        /// </summary>
        ShiftType,

        /// <summary>
        /// Filter by location type
        /// </summary>
        LocationType,

        /// <summary>
        /// Filter by location
        /// </summary>
        Location,

        /// <summary>
        /// Filter by Activity category
        /// </summary>
        ActivityCategory,

        /// <summary>
        /// Filter by Activity benchmark
        /// </summary>
        ActivityBenchmark,

        /// <summary>
        /// Filter by Activity type
        /// </summary>
        ActivityType,

        /// <summary>
        /// Filter by Fulfillment
        /// </summary>
        FulfillmentType
    }
}
