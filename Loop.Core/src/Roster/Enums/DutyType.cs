/*
 * Duty states; 0 to 10 match SolveZoDutyType, followed by local extras.
 */
namespace Loop.Core.Roster.Enums
{
    public enum DutyType
    {
        FILLED = 0,
        REST = 1,
        STANDBY = 2,
        UNFILLED = 3,
        CANCELLED = 4,
        ACKNOWLEDGED = 5,
        UNAVAILABLE = 6,
        NONEFFECTIVE = 7,
        DENIED = 8,
        PENDING = 9,
        VACANT = 10,
        /// <summary>
        /// Alias with value 10, so ToString on 10 may return either name.
        /// </summary>
        Vacant = VACANT,
        ASSIGNED = 11,
        CloudStaff = 12,
        CloudStaffVacant = 13,
        HalfLoaded = 14,
        Unknown = 123456789
    }
}
