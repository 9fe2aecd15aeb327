namespace Loop.Core.Roster.Dto.EmployeeAccess
{
    public class UnitPreferencesDto
    {
    }

    public class UpdateUnitPreferenceDto
    {
    }

    public class CloudStaffOptInDto
    {
    }

    public class EditCallOutDto
    {
    }
}
