/*
 * Carries one duty assignment as JSON through Newtonsoft.Json, mostly names, times, unit names and
 * nullable flags bound to fixed keys. Some keys start with a capital letter while most are camel
 * case, and on output each key is written exactly as its attribute gives it. Several values are
 * nullable so a missing key stays null, but DutyAssignmentId, IsEmployeeAddedWebTimesheet,
 * LockVersion, RestTimeInMinutes and PostingId are plain value types that fall back to 0 or false.
 * The one derived value is IsCollaborativeBankDutyAssignment, which falls back to the older
 * IsCloudStaffDutyAssignment flag when it has not been set.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto {
    public class LoopDutyAssignmentsLoopDutyAssignment {
        /// <summary>
        /// Backing store for IsCollaborativeBankDutyAssignment. Null means "not set", and that is
        /// what lets the getter fall back to the older flag, so it must start null.
        /// </summary>
        private bool? _isCollaborativeBankDutyAssignment = null;
        [JsonProperty(PropertyName = "dutyAssignment")]
        public EntityReference DutyAssignment { get; set; }

        [JsonProperty(PropertyName = "dutyAssignmentId")]
        public int DutyAssignmentId { get; set; }

        [JsonProperty(PropertyName = "activity")]
        public EntityReference Activity { get; set; }

        [JsonProperty(PropertyName = "activityId")]
        public int? ActivityId { get; set; }

        [JsonProperty(PropertyName = "shiftName")]
        public string ShiftName { get; set; }

        [JsonProperty(PropertyName = "shiftShortName")]
        public string ShiftShortName { get; set; }

        [JsonProperty(PropertyName = "activityName")]
        public string ActivityName { get; set; }

        [JsonProperty(PropertyName = "actualStart")]
        public DateTime? ActualStart { get; set; }

        [JsonProperty(PropertyName = "actualEnd")]
        public DateTime? ActualEnd { get; set; }


        [JsonProperty(PropertyName = "shiftType")]
        public string ShiftType { get; set; }

        [JsonProperty(PropertyName = "ShiftColourOverrideStylistSuffix")]
        public short? ShiftColourOverrideStylistSuffix { get; set; }

        [JsonProperty(PropertyName = "isCancelled")]
        public bool? IsCancelled { get; set; }

        [JsonProperty(PropertyName = "resourceRequirementType")]
        public string ResourceRequirementType { get; set; }

        [JsonProperty(PropertyName = "activityStatusName")]
        public string ActivityStatusName { get; set; }

        [JsonProperty(PropertyName = "locationDetails")]
        public LocationDetails LocationDetails { get; set; }


        [JsonProperty(PropertyName = "hasAdjustedTimes")]
        public bool? HasAdjustedTimes { get; set; }

        [JsonProperty(PropertyName = "postOrgUnit")]
        public string PostOrgUnit { get; set; }

        [JsonProperty(PropertyName = "resourcingUnit")]
        public string ResourcingUnit { get; set; }

        [JsonProperty(PropertyName = "owningUnit")]
        public string OwningUnit { get; set; }


        [JsonProperty(PropertyName = "isDetached")]
        public bool? IsDetached { get; set; }

        [JsonProperty(PropertyName = "changedPostRosterApproval")]
        public bool? ChangedPostRosterApproval { get; set; }

        [JsonProperty(PropertyName = "fulfillment")]
        public string Fulfillment { get; set; }

        [JsonProperty(PropertyName = "isTimeClocksConfigured")]
        public bool? IsTimeClocksConfigured { get; set; }

        [JsonProperty(PropertyName = "isClockInEnabled")]
        public bool? IsClockInEnabled { get; set; }

        [JsonProperty(PropertyName = "isClockOutEnabled")]
        public bool? IsClockOutEnabled { get; set; }

        /// <summary>
        /// Still read from and written to JSON under its own key, so payloads that only carry this
        /// older flag still feed IsCollaborativeBankDutyAssignment through its getter.
        /// </summary>
        [JsonProperty(PropertyName = "isCloudStaffDutyAssignment")]
        [Obsolete("OData property for backward compatibility - use IsCollaborativeBankDutyAssignment")]
        public bool? IsCloudStaffDutyAssignment { get; set; }

        [JsonProperty(PropertyName = "assignedPostingGradeShortName")]
        public string AssignedPostingGradeShortName { get; set; }

        [JsonProperty(PropertyName = "supervisorPersonDetails")]
        public LoopPersonSupervisionDetails SupervisorPersonDetails { get; set; }

        [JsonProperty(PropertyName = "supervisedPersonDetails")]
        public List<LoopPersonSupervisionDetails> SupervisedPersonDetails { get; set; }

        [JsonProperty(PropertyName = "dutyBlockReferenceNumber")]
        public string DutyBlockReferenceNumber { get; set; }
        /// <summary>
        /// Non-nullable, so a payload without this key yields false, and a missing key cannot be
        /// told apart from an explicit false.
        /// </summary>
        [JsonProperty(PropertyName = "IsEmployeeAddedWebTimesheet")]
        public bool IsEmployeeAddedWebTimesheet { get; set; }

        [JsonProperty(PropertyName = "PayrollState")]
        public string PayrollState { get; set; }

        /// <summary>
        /// Plain int, so a missing key yields 0 and cannot be told apart from a real value of 0;
        /// the same holds for RestTimeInMinutes and PostingId.
        /// </summary>
        [JsonProperty(PropertyName = "LockVersion")]
        public int LockVersion { get; set; }

        [JsonProperty(PropertyName = "RestTimeInMinutes")]
        public int RestTimeInMinutes { get; set; }

        [JsonProperty(PropertyName = "IsCollaborativeBankDutyAssignment")]
        public bool? IsCollaborativeBankDutyAssignment {
            // Returns the stored value when one is set, otherwise the obsolete flag. With only
            // isCloudStaffDutyAssignment true in the payload this reads true; with this key false
            // and the old key true it reads false. Assigning null later brings the fallback back,
            // and on output this key carries whichever value the getter returns.
            get {
                if (this._isCollaborativeBankDutyAssignment == null) {
                    return this.IsCloudStaffDutyAssignment;
                }
                return this._isCollaborativeBankDutyAssignment;
            }
            set {
                this._isCollaborativeBankDutyAssignment = value;
            }
        }

        [JsonProperty(PropertyName = "hasPriorityRequest")]
        public bool? HasPriorityRequest { get; set; }

        [JsonProperty(PropertyName = "isSwapEligible")]
        public bool? IsSwapEligible { get; set; }

        [JsonProperty(PropertyName = "PostingId")]
        public int PostingId { get; set; }

        [JsonProperty(PropertyName = "hasActiveSwapRequest")]
        public bool? HasActiveSwapRequest { get; set; }
    }
}
