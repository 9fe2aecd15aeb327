/*
 * Nested enums in one static class that describe SolveZo roster data: attendance events,
 * employment, duties, icons, shifts, leave reasons and statuses, patterns and timesheet payroll
 * states. Several have a twin in Loop.Core.Roster.Enums with the same numbers, so values can be
 * cast between the two. Where members have implicit values, declaration order sets each number.
 */
using System;
using System.Xml.Serialization;

namespace Loop.Core.Roster.Dto.Enum
{
    public static class SolveZoODataEnums
    {
        /// <summary>
        /// Values are implicit, running from AttendanceMarker = 0 to None = 7, so inserting a
        /// member shifts every later number.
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

        public enum EmploymentType
        {
            /// <summary>
            /// XmlEnum makes XmlSerializer write and read these as digit strings, for example
            /// Agency as "2", rather than as member names.
            /// </summary>
            [XmlEnum("0")] None = 0,
            [XmlEnum("1")] Bank = 1,
            [XmlEnum("2")] Agency = 2,
            /// <summary>
            /// Normal skips 3 and is 4; the Roster EmploymentType copy keeps the same numbers
            /// without XmlEnum.
            /// </summary>
            [XmlEnum("4")] Normal = 4
        }
        public enum FulfillmentType
        {
            Local,
            Bank,
            Agency
        }

        /// <summary>
        /// Same numbers as CompetenceType in Roster.Enums, but only this copy serialises to digit
        /// strings in XML.
        /// </summary>
        public enum SolveZoCompetenceType
        {
            [XmlEnum("0")] TakeCharge = 0,
            [XmlEnum("1")] PINReg = 1,
            [XmlEnum("2")] CRBCheck = 2,
            [XmlEnum("3")] Normal = 3
        }

        public enum SolveZoDutyIcons
        {
            /// <summary>
            /// Values match DutyIcon in Roster.Enums one for one, from 0 to 38.
            /// </summary>
            PRIORITYREQUEST = 0,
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
            AGENCY = 38
        }

        /// <summary>
        /// Shares values 0 to 10 with Roster DutyType, which adds further members from 11 upward.
        /// </summary>
        public enum SolveZoDutyType
        {
            FILLED = 0,
            REST = 1,
            STANDBY = 2,
            UNFILLED = 3,
            CANCELLED = 4,
            ACKNOWLEDGED = 5,
            UNAVAILABLE = 6,
            NONEFFECTIVE = 7,
            DENIED = 8,
            PENDING = 9,
            VACANT = 10
        }

        public enum SolveZoNonEffectiveIconKeys
        {
            NOTES = 0,
            REQUESTED = 1,
            APPROVED = 2,
            FULLYFINALISED = 3,
            FULLYFINALISEDPARTSUBMITTED = 4,
            PARTFINALISEDPARTSUBMITTED = 5,
            PARTFINALISED = 6,
            PARTSUBMITTED = 7,
            UNLOCKED = 8,
            FULLYSUBMITTED = 9
        }

        /// <summary>
        /// Implicit values: Day is 0 and Responsibility is 15, so order defines the stored number.
        /// </summary>
        public enum SolveZoShiftType
        {
            Day,
            Combined,
            Night,
            OnCall,
            SleepIn,
            StandBy,
            Rest,
            None,
            ADO,
            Evening,
            Other,
            PrivatePractice,
            CallOut,
            Emergency,
            Multipart,
            Responsibility
        }

        public enum NonEffectiveReasonGroup
        {
            /// <summary>
            /// None is 500, outside the 0 to 8 range, so the default of this enum is AnnualLeave,
            /// not None.
            /// </summary>
            None = 500,
            AnnualLeave = 0,
            Sickness = 1,
            StudyLeave = 2,
            Parenting = 3,
            WorkingDay = 4,
            OtherLeave = 5,
            Unknown = 6,
            CloudStaffUnavailability = 7,
            NSWStatewideRostering = 8
        }

        public enum NonEffectiveStatus
        {
            /// <summary>
            /// Same pattern: None is 500, so a zero value means Requested.
            /// </summary>
            None = 500,
            Requested = 0,
            Approved = 1,
            Cancelled = 2
        }

        public enum PatternCategory
        {
            Personal = 0,
            Global = 1,
            Rotational = 2,
            JobPlan = 3,
            ActivityPlan = 4
        }

        public enum TimesheetPayrollState
        {
            Requested = 0,
            Accepted = 1,
            Approved = 2,
            Submitted = 3,
            Paid = 4,
            Unlocked = 5,
            Relocked = 6
        }
    }
}
