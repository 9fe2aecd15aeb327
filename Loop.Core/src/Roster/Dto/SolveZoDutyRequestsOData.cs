using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Microsoft.Rest;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Flat shape for a requested duty, with times, names, unit details and flags held directly on
    /// the object instead of in nested sections.
    /// </summary>
    public class SolveZoDutyRequestsOData
    {
        /// <summary>
        /// Parameterless constructor used by Newtonsoft.Json during deserialisation.
        /// </summary>
        public SolveZoDutyRequestsOData()
        {
        }

        /// <summary>
        /// Every argument defaults to null, so the nullable flags below have three states: true,
        /// false and not supplied, and null should not be read as false without a reason.
        /// </summary>
        public SolveZoDutyRequestsOData(RosterLocationDetails rosterLocationDetails = null, string dutyId = null, string solveZoDutyType = null, string solveZoShiftType = null, IList<string> dutyIcons = null, DateTime? startTime = null, DateTime? endTime = null, string activityName = null, string activityFullName = null, string shiftName = null, string shiftShortName = null, string restTime = null, string workTime = null, string owningUnitShortName = null, string owningUnitLongName = null, string assignmentUnit = null, bool? isBank = null, bool? rosterWardDifferentFromHomeWard = null, bool? isOnCall = null, bool? isPartOfBlock = null, bool? inCharge = null, bool? isColaborativeBankDuty = null, bool? plannedTimesDiffer = null, bool? hasNotes = null, string plannedStart = null, string plannedEnd = null, bool? isFinalised = null, string lockVersion = null, bool? hasGradeOverride = null, string site = null, bool? hasWork = null)
        {
            RosterLocationDetails = rosterLocationDetails;
            DutyId = dutyId;
            SolveZoDutyType = solveZoDutyType;
            SolveZoShiftType = solveZoShiftType;
            // DutyIcons may be null when the key is absent, as well as empty, so callers must
            // handle both.
            DutyIcons = dutyIcons;
            // StartTime and EndTime are nullable DateTime values parsed by Newtonsoft.Json, while
            // PlannedStart and PlannedEnd further down stay unparsed strings; the two pairs cannot
            // be compared without converting the strings first.
            StartTime = startTime;
            EndTime = endTime;
            ActivityName = activityName;
            ActivityFullName = activityFullName;
            ShiftName = shiftName;
            ShiftShortName = shiftShortName;
            // RestTime and WorkTime are strings, not durations, so they must be parsed before any
            // arithmetic.
            RestTime = restTime;
            WorkTime = workTime;
            OwningUnitShortName = owningUnitShortName;
            OwningUnitLongName = owningUnitLongName;
            AssignmentUnit = assignmentUnit;
            IsBank = isBank;
            RosterWardDifferentFromHomeWard = rosterWardDifferentFromHomeWard;
            IsOnCall = isOnCall;
            IsPartOfBlock = isPartOfBlock;
            InCharge = inCharge;
            // The property name and JSON key "isColaborativeBankDuty" must match the service's
            // spelling exactly, or the value will not bind.
            IsColaborativeBankDuty = isColaborativeBankDuty;
            // PlannedTimesDiffer comes from the service and is not worked out from PlannedStart
            // and PlannedEnd anywhere in this type.
            PlannedTimesDiffer = plannedTimesDiffer;
            HasNotes = hasNotes;
            // Planned start and end are kept as the service's raw strings and are not converted to
            // DateTime.
            PlannedStart = plannedStart;
            PlannedEnd = plannedEnd;
            IsFinalised = isFinalised;
            // LockVersion is an opaque string to be passed back to the service unchanged.
            LockVersion = lockVersion;
            HasGradeOverride = hasGradeOverride;
            Site = site;
            // HasWork is nullable like the other flags, so a missing key gives null, not false.
            HasWork = hasWork;
        }

        /// <summary>
        /// Gets or sets rosterLocationDetails
        /// </summary>
        [JsonProperty(PropertyName = "rosterLocationDetails")]
        public RosterLocationDetails RosterLocationDetails { get; set; }

        /// <summary>
        /// Gets or sets dutyId
        /// </summary>
        [JsonProperty(PropertyName = "dutyId")]
        public string DutyId { get; set; }

        /// <summary>
        /// Gets or sets solveZoDutyType
        /// </summary>
        [JsonProperty(PropertyName = "solveZoDutyType")]
        public string SolveZoDutyType { get; set; }

        /// <summary>
        /// Gets or sets solveZoShiftType
        /// </summary>
        [JsonProperty(PropertyName = "solveZoShiftType")]
        public string SolveZoShiftType { get; set; }

        /// <summary>
        /// Gets or sets dutyIcons
        /// </summary>
        [JsonProperty(PropertyName = "dutyIcons")]
        public IList<string> DutyIcons { get; set; }

        /// <summary>
        /// Gets or sets startTime
        /// </summary>
        [JsonProperty(PropertyName = "startTime")]
        public DateTime? StartTime { get; set; }

        /// <summary>
        /// Gets or sets endTime
        /// </summary>
        [JsonProperty(PropertyName = "endTime")]
        public DateTime? EndTime { get; set; }

        /// <summary>
        /// Gets or sets activityName
        /// </summary>
        [JsonProperty(PropertyName = "activityName")]
        public string ActivityName { get; set; }

        /// <summary>
        /// Gets or sets activityFullName
        /// </summary>
        [JsonProperty(PropertyName = "activityFullName")]
        public string ActivityFullName { get; set; }

        /// <summary>
        /// Gets or sets shiftName
        /// </summary>
        [JsonProperty(PropertyName = "shiftName")]
        public string ShiftName { get; set; }

        /// <summary>
        /// Gets or sets shiftShortName
        /// </summary>
        [JsonProperty(PropertyName = "shiftShortName")]
        public string ShiftShortName { get; set; }

        /// <summary>
        /// Gets or sets restTime
        /// </summary>
        [JsonProperty(PropertyName = "restTime")]
        public string RestTime { get; set; }

        /// <summary>
        /// Gets or sets workTime
        /// </summary>
        [JsonProperty(PropertyName = "workTime")]
        public string WorkTime { get; set; }

        /// <summary>
        /// Gets or sets owningUnitShortName
        /// </summary>
        [JsonProperty(PropertyName = "owningUnitShortName")]
        public string OwningUnitShortName { get; set; }

        /// <summary>
        /// Gets or sets owningUnitLongName
        /// </summary>
        [JsonProperty(PropertyName = "owningUnitLongName")]
        public string OwningUnitLongName { get; set; }

        /// <summary>
        /// Gets or sets assignmentUnit
        /// </summary>
        [JsonProperty(PropertyName = "assignmentUnit")]
        public string AssignmentUnit { get; set; }

        /// <summary>
        /// Gets or sets isBank
        /// </summary>
        [JsonProperty(PropertyName = "isBank")]
        public bool? IsBank { get; set; }

        /// <summary>
        /// Gets or sets rosterWardDifferentFromHomeWard
        /// </summary>
        [JsonProperty(PropertyName = "rosterWardDifferentFromHomeWard")]
        public bool? RosterWardDifferentFromHomeWard { get; set; }

        /// <summary>
        /// Gets or sets isOnCall
        /// </summary>
        [JsonProperty(PropertyName = "isOnCall")]
        public bool? IsOnCall { get; set; }

        /// <summary>
        /// Gets or sets isPartOfBlock
        /// </summary>
        [JsonProperty(PropertyName = "isPartOfBlock")]
        public bool? IsPartOfBlock { get; set; }

        /// <summary>
        /// Gets or sets inCharge
        /// </summary>
        [JsonProperty(PropertyName = "inCharge")]
        public bool? InCharge { get; set; }

        /// <summary>
        /// Gets or sets isColaborativeBankDuty
        /// </summary>
        [JsonProperty(PropertyName = "isColaborativeBankDuty")]
        public bool? IsColaborativeBankDuty { get; set; }

        /// <summary>
        /// Gets or sets plannedTimesDiffer
        /// </summary>
        [JsonProperty(PropertyName = "plannedTimesDiffer")]
        public bool? PlannedTimesDiffer { get; set; }

        /// <summary>
        /// Gets or sets hasNotes
        /// </summary>
        [JsonProperty(PropertyName = "hasNotes")]
        public bool? HasNotes { get; set; }

        /// <summary>
        /// Gets or sets plannedStart
        /// </summary>
        [JsonProperty(PropertyName = "plannedStart")]
        public string PlannedStart { get; set; }

        /// <summary>
        /// Gets or sets plannedEnd
        /// </summary>
        [JsonProperty(PropertyName = "plannedEnd")]
        public string PlannedEnd { get; set; }

        /// <summary>
        /// Gets or sets isFinalised
        /// </summary>
        [JsonProperty(PropertyName = "isFinalised")]
        public bool? IsFinalised { get; set; }

        /// <summary>
        /// Gets or sets lockVersion
        /// </summary>
        [JsonProperty(PropertyName = "lockVersion")]
        public string LockVersion { get; set; }

        /// <summary>
        /// Gets or sets hasGradeOverride
        /// </summary>
        [JsonProperty(PropertyName = "hasGradeOverride")]
        public bool? HasGradeOverride { get; set; }

        /// <summary>
        /// Gets or sets site
        /// </summary>
        [JsonProperty(PropertyName = "site")]
        public string Site { get; set; }

        /// <summary>
        /// Gets or sets hasWork
        /// </summary>
        [JsonProperty(PropertyName = "hasWork")]
        public bool? HasWork { get; set; }
    }
}
