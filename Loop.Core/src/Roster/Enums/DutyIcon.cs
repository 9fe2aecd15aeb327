/*
 * Duty icon codes whose numbers match SolveZoDutyIcons, so values cast directly between the two.
 */
namespace Loop.Core.Roster.Enums
{
    public enum DutyIcon
    {
        NOTES = 1,
        COLLABORATIVEBANK = 2,
        BANK = 3,
        REQUEST = 4,
        ONCALL = 5,
        SHIFTUNAVAILABLE = 6,
        ADJUSTEDTIME = 7,
        INCHARGE = 8,
        SUPERVISED = 9,
        DETACHED = 10,
        APPROVALCHANGE = 11,
        SWAPPED = 12,
        HASALLOWANCE = 13,
        DUTYBLOCK = 14,
        TIMESHEETADDED = 15,
        FINALISED = 16,
        HASOVERTIME = 17,
        HASPAYFLAGS = 18,
        SUBMITTED = 19,
        UNLOCKED = 20,
        ALTERNATE = 21,
        REQUESTCANCELLED = 22,
        ACKNOWLEDGED = 23,
        REQUESTDENIED = 24,
        GRADEOVERRIDE = 25,
        REQUESTAPPROVED = 26,
        DUTYCANCELLED = 27,
        REQUESTPENDING = 28,
        DIFFERENTPOSTING = 29,
        ONCALLDUTY = 30,
        CALLOUTS = 31,
        ONCALLDUTYALTEREDTIMES = 32,
        EXTENDEDTIME = 33,
        EXPRESSEDINTEREST = 34,
        PREFEREDPERSON = 35,
        LOCUM = 36,
        SUPERVISOR = 37,
        /// <summary>
        /// PRIORITYREQUEST sits near the end but is explicitly 0, so declaration order does not
        /// affect the numbers and default(DutyIcon) is PRIORITYREQUEST; each value from 0 to 38
        /// appears once.
        /// </summary>
        PRIORITYREQUEST = 0,
        AGENCY = 38
    }
}
