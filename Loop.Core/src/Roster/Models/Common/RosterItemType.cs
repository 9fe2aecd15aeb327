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

        ExternalCalendarEvent,

        // Other names the views use: the same kinds of item under the names above, then kinds
        // that nothing here creates.
        Duty = AssignedDuty,
        Unavailability = NonEffective,
        UnAvailabilityForPerson = UnAvailability,
        RequestedDuty = Pending,
        ExternalDuty = ExternalCalendarEvent,
        Requested = ExternalCalendarEvent + 1,
        Leave,
        ActivityTimeBookingCodeOrPublic,
        TradingBoard,
        HistoricalCancelledDuty,
        SelfBooking,
        SelfBookingWithNoReason
    }
}
