/*
 * Unit preference kinds; None is 0, so default values read as None.
 */
namespace Loop.Core.Roster.Dto.EmployeeAccess
{
    public enum UnitPreferenceType
    {
        None = 0,
        WillWork = 1,
        CannotWork = 2,
        WillNotWork = 3,
        CanWork = 4,
    }
}
