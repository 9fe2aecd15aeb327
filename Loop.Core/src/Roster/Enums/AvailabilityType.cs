/*
 * Availability kinds valued 1 to 7 and declared out of order; zero has no name.
 */
namespace Loop.Core.Roster.Enums
{
    public enum AvailabilityType
    {
        Late = 5,
        Early = 3,
        Night = 4,
        LongDay = 2,
        AllDay = 1,
        Unavailable = 7,
        Custom = 6
    }
}
