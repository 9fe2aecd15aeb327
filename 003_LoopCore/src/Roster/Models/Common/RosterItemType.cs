namespace Loop.Core.Roster.Models.Common
{
    /// <summary>
    /// The kind of a roster entry, used to choose how it is shown.
    /// </summary>
    public enum RosterItemType
    {
        AssignedDuty,

        CancelledAssignment,

        DeniedRequest,

        NonEffective,

        Availability,

        UnAvailability,

        PublicHoliday,

        Pending,

        OnCall,

        CallOut,

        AvailableBankDuty,
        
        CloudStaffAssignedDuty,

        ExternalCalendarEvent
    }
}
