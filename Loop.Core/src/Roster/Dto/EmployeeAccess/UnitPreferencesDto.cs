namespace Loop.Core.Roster.Dto.EmployeeAccess
{
    /// <summary>
    /// Whether the person will or will not work in a unit.
    /// </summary>
    public class UnitPreferencesDto
    {
        public int UnitPreferenceID { get; set; }
        public int PersonID { get; set; }
        public int OrgUnitID { get; set; }
        public string OrgUnitName { get; set; }
        public UnitPreferenceType UnitPreferenceType { get; set; }
    }

    public class UpdateUnitPreferenceDto
    {
        public int UnitPreferenceID { get; set; }
        public int PersonID { get; set; }
        public int OrgUnitID { get; set; }
        public UnitPreferenceType UnitPreferenceType { get; set; }
        public int LockVersion { get; set; }
    }

    /// <summary>
    /// The cloud staff opt-in messages of a customer; nothing reads their content.
    /// </summary>
    public class CloudStaffOptInDto
    {
    }

    /// <summary>
    /// A change to the times or type of a call-out.
    /// </summary>
    public class EditCallOutDto
    {
        public int CallOutDutyAssignmentID { get; set; }
        public System.DateTime StartTime { get; set; }
        public System.DateTime EndTime { get; set; }
        public string PlanChangeNotes { get; set; }
        public int CallOutTypeID { get; set; }
        public int LockVersion { get; set; }
    }
}
