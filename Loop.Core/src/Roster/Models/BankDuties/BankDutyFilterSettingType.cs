
/*
 * Declares two enums with identical member names and values, one for bank duty filter options and
 * one for filter settings.
 */
namespace Loop.Core.Roster.Models.BankDuties
{
    public enum BankDutyFilterOptionType
    {
        /// <summary>
        /// DateRange to Reason take the values 0 to 13 in order. Unknown has a fixed explicit
        /// value, so inserting a member shifts the members after it but never Unknown.
        /// </summary>
        DateRange,
        ShiftType,
        Unit,
        Site,
        PreferredDays,
        DutiesWithInterestExpressed,
        PreferredPerson,
        ShiftStartTime,
        ShiftGrade,
        GradeType,
        BlockDuties,
        BankingDepartment,
        Health,
        Reason,
        Unknown = 123456789
    }

    public enum BankDutyFilterSettingType
    {
        /// <summary>
        /// Keeps the same order and values as BankDutyFilterOptionType, so a cast through int maps
        /// each member to its namesake.
        /// </summary>
        DateRange,
        ShiftType,
        Unit,
        Site,
        PreferredDays,
        DutiesWithInterestExpressed,
        PreferredPerson,
        ShiftStartTime,
        ShiftGrade,
        GradeType,
        BlockDuties,
        BankingDepartment,
        Health,
        Reason,
        Unknown = 123456789
    }
}
