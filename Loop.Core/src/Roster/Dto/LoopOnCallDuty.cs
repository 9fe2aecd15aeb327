/*
 * Carries one on-call duty as JSON through Newtonsoft.Json: references to the duty, assignment and
 * posting, the date, names for the shift, unit and activity profile, start and end times, work and
 * rest amounts, several flags, the callout count and location details. Json.NET fills it through
 * the parameterless constructor, or code builds it through the one taking optional arguments.
 * InitialiseOnCallDutyDto then copies it into an OnCallDutyDto, renaming some fields, and that
 * copy is the only logic here.
 */
using System;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto {
    public class LoopOnCallDuty {
        public LoopOnCallDuty() {
        }

        /// <summary>
        /// Every parameter is optional with a null default, and each maps one to one onto the
        /// property of the same name, so an omitted argument matches a missing JSON key.
        /// </summary>
        public LoopOnCallDuty(EntityReference duty = null, EntityReference dutyAssignment = null, EntityReference posting = null, DateTime? date = null, string shiftName = null, string shiftShortName = null, string orgUnitName = null, string activityProfileName = null, DateTime? startTime = null, DateTime?endTime = null, int? workTime = null, bool? hasWorkTime = null, int? restTime = null, bool?plannedTimesDiffer = null, bool? extendedTime = null, int? numCallOuts = null, LocationDetails rosterLocationDetails = null) {
            Duty = duty;
            DutyAssignment = dutyAssignment;
            Posting = posting;
            Date = date;
            ShiftName = shiftName;
            ShiftShortName = shiftShortName;
            OrgUnitName = orgUnitName;
            ActivityProfileName = activityProfileName;
            StartTime = startTime;
            EndTime = endTime;
            WorkTime = workTime;
            HasWorkTime = hasWorkTime;
            RestTime = restTime;
            PlannedTimesDiffer = plannedTimesDiffer;
            ExtendedTime = extendedTime;
            NumCallOuts = numCallOuts;
            RosterLocationDetails = rosterLocationDetails;
        }

        [JsonProperty(PropertyName = "duty")]
        public EntityReference Duty { get; set; }

        [JsonProperty(PropertyName = "dutyAssignment")]
        public EntityReference DutyAssignment { get; set; }

        [JsonProperty(PropertyName = "posting")]
        public EntityReference Posting { get; set; }

        [JsonProperty(PropertyName = "date")]
        public DateTime? Date { get; set; }

        [JsonProperty(PropertyName = "shiftName")]
        public string ShiftName { get; set; }

        [JsonProperty(PropertyName = "shiftShortName")]
        public string ShiftShortName { get; set; }

        [JsonProperty(PropertyName = "orgUnitName")]
        public string OrgUnitName { get; set; }

        [JsonProperty(PropertyName = "activityProfileName")]
        public string ActivityProfileName { get; set; }

        [JsonProperty(PropertyName = "startTime")]
        public DateTime? StartTime { get; set; }

        [JsonProperty(PropertyName = "endTime")]
        public DateTime? EndTime { get; set; }

        /// <summary>
        /// WorkTime and RestTime are whole numbers stored as sent, and no unit conversion or check
        /// is done on them here.
        /// </summary>
        [JsonProperty(PropertyName = "workTime")]
        public int? WorkTime { get; set; }

        [JsonProperty(PropertyName = "hasWorkTime")]
        public bool? HasWorkTime { get; set; }

        [JsonProperty(PropertyName = "restTime")]
        public int? RestTime { get; set; }

        /// <summary>
        /// The three flags stay nullable, so a missing key reads as null rather than false, and
        /// that null is carried into the target object unchanged.
        /// </summary>
        [JsonProperty(PropertyName = "plannedTimesDiffer")]
        public bool? PlannedTimesDiffer { get; set; }

        [JsonProperty(PropertyName = "extendedTime")]
        public bool? ExtendedTime { get; set; }

        [JsonProperty(PropertyName = "numCallOuts")]
        public int? NumCallOuts { get; set; }

        [JsonProperty(PropertyName = "rosterLocationDetails")]
        public LocationDetails RosterLocationDetails { get; set; }

        /// <summary>
        /// Copies every field into a new OnCallDutyDto. Unlike the entitlement conversion, nulls
        /// pass through as they are rather than becoming 0 or false. Four fields change name:
        /// StartTime becomes ActualStart, EndTime becomes ActualEnd, ExtendedTime becomes
        /// IsExtendedTime, and RosterLocationDetails becomes LocationDetails. The references and
        /// the location object are assigned, not cloned, so both objects point at the same
        /// instances. A property added here needs its own line in this method, or it will not reach
        /// the result.
        /// </summary>
        public OnCallDutyDto InitialiseOnCallDutyDto() {
            return new OnCallDutyDto {
                Duty = this.Duty,
                DutyAssignment = this.DutyAssignment,
                Posting = this.Posting,
                Date = Date,
                ShiftName = ShiftName,
                ShiftShortName = ShiftShortName,
                OrgUnitName = OrgUnitName,
                ActivityProfileName = ActivityProfileName,
                ActualStart = StartTime,
                ActualEnd = EndTime,
                WorkTime = WorkTime,
                HasWorkTime = HasWorkTime,
                RestTime = RestTime,
                PlannedTimesDiffer = PlannedTimesDiffer,
                IsExtendedTime = ExtendedTime,
                NumCallOuts = NumCallOuts,
                LocationDetails = this.RosterLocationDetails,
            };
        }
    }
}
