using System.Xml.Serialization;

namespace Loop.Core.Roster.Enums
{
    /// <summary>
    /// Values are implicit, so the order must match the SolveZoODataEnums copy for numeric casts
    /// between the two.
    /// </summary>
    public enum AttendanceEventType
    {
        AttendanceMarker,
        ClockIn,
        ClockOut,
        RestStart,
        RestEnd,
        NonEffectivePeriod,
        SwipeAndGo,
        None
    }
}
