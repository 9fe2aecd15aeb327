/*
 * Defines the shift categories a roster item can carry. Each member has an EnumMember name, so
 * data-contract serializers read and write that text rather than the integer; renaming a member
 * keeps the same wire text only while its Value string stays unchanged.
 */
using System.Runtime.Serialization;

namespace Loop.Core.Roster.Enums
{
    public enum ShiftType
    {
        [EnumMember(Value = "Day")]
        Day = 0,
        [EnumMember(Value = "Combined")]
        Combined = 1,
        [EnumMember(Value = "Night")]
        Night = 2,
        [EnumMember(Value = "OnCall")]
        OnCall = 3,
        [EnumMember(Value = "SleepIn")]
        SleepIn = 4,
        [EnumMember(Value = "StandBy")]
        StandBy = 5,
        [EnumMember(Value = "Rest")]
        Rest = 6,
        [EnumMember(Value = "None")]
        None = 7,
        [EnumMember(Value = "ADO")]
        ADO = 8,
        [EnumMember(Value = "Evening")]
        Evening = 9,
        [EnumMember(Value = "Other")]
        Other = 10,
        [EnumMember(Value = "PrivatePractice")]
        PrivatePractice = 11,
        [EnumMember(Value = "CallOut")]
        CallOut = 12,
        [EnumMember(Value = "Emergency")]
        Emergency = 13,
        [EnumMember(Value = "Multipart")]
        Multipart = 14,
        [EnumMember(Value = "Responsibility")]
        Responsibility = 15,
        [EnumMember(Value = "Unknown")]
        Unknown = 123456789
    }
}
