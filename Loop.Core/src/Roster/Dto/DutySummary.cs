/*
 * A flat summary of one duty as sent over JSON, holding identifiers, activity and shift names,
 * owning and assigned units, sites and several references, plus a list of icon names. Every field,
 * even dutyID, is a string or a string list and defaults to null. The class does no parsing or
 * lookup.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    public class DutySummary
    {
        public DutySummary() { }

        /// <summary>
        /// Parameter order matches property order and every parameter is a string, so positional
        /// calls break silently if a parameter is inserted. Named arguments keep callers correct.
        /// </summary>
        public DutySummary(string dutyID = null, string solveZoDutyType = null, IList<string> dutyIcons = null, string activityName = null, string activityFullName = null, string shiftName = null, string shiftShortName = null, string shiftType = null, string assignmentNumber = null, string owningUnitShortName = null, string owningUnitLongName = null, string assignmentUnit = null, string site = null, string unitSite = null, string bankBookingReference = null, string assignmentReason = null, string callOutType = null, string gradeOverrideOnDifferentEnterpriseWorkContractToPosting = null)
        {
            DutyID = dutyID;
            SolveZoDutyType = solveZoDutyType;
            DutyIcons = dutyIcons;
            ActivityName = activityName;
            ActivityFullName = activityFullName;
            ShiftName = shiftName;
            ShiftShortName = shiftShortName;
            ShiftType = shiftType;
            AssignmentNumber = assignmentNumber;
            OwningUnitShortName = owningUnitShortName;
            OwningUnitLongName = owningUnitLongName;
            AssignmentUnit = assignmentUnit;
            Site = site;
            UnitSite = unitSite;
            BankBookingReference = bankBookingReference;
            AssignmentReason = assignmentReason;
            CallOutType = callOutType;
            GradeOverrideOnDifferentEnterpriseWorkContractToPosting = gradeOverrideOnDifferentEnterpriseWorkContractToPosting;
        }

        /// <summary>
        /// The key keeps the capital "ID" exactly as written here, and serialised output uses this
        /// spelling whatever the property is called.
        /// </summary>
        [JsonProperty(PropertyName = "dutyID")]
        public string DutyID { get; set; }

        [JsonProperty(PropertyName = "solveZoDutyType")]
        public string SolveZoDutyType { get; set; }

        /// <summary>
        /// Icons arrive as a list of strings, unlike the boolean flags of DutyIconKeys. An absent
        /// key gives a null list, and an empty array gives an empty one.
        /// </summary>
        [JsonProperty(PropertyName = "dutyIcons")]
        public IList<string> DutyIcons { get; set; }

        [JsonProperty(PropertyName = "activityName")]
        public string ActivityName { get; set; }

        [JsonProperty(PropertyName = "activityFullName")]
        public string ActivityFullName { get; set; }

        /// <summary>
        /// Long and short shift names are separate keys, and neither is derived from the other.
        /// </summary>
        [JsonProperty(PropertyName = "shiftName")]
        public string ShiftName { get; set; }

        [JsonProperty(PropertyName = "shiftShortName")]
        public string ShiftShortName { get; set; }

        [JsonProperty(PropertyName = "shiftType")]
        public string ShiftType { get; set; }

        [JsonProperty(PropertyName = "assignmentNumber")]
        public string AssignmentNumber { get; set; }

        [JsonProperty(PropertyName = "owningUnitShortName")]
        public string OwningUnitShortName { get; set; }

        [JsonProperty(PropertyName = "owningUnitLongName")]
        public string OwningUnitLongName { get; set; }

        [JsonProperty(PropertyName = "assignmentUnit")]
        public string AssignmentUnit { get; set; }

        /// <summary>
        /// Site and UnitSite are independent values, and the class does not fall back from one to
        /// the other when one is null.
        /// </summary>
        [JsonProperty(PropertyName = "site")]
        public string Site { get; set; }

        [JsonProperty(PropertyName = "unitSite")]
        public string UnitSite { get; set; }

        [JsonProperty(PropertyName = "bankBookingReference")]
        public string BankBookingReference { get; set; }

        [JsonProperty(PropertyName = "assignmentReason")]
        public string AssignmentReason { get; set; }

        [JsonProperty(PropertyName = "callOutType")]
        public string CallOutType { get; set; }

        [JsonProperty(PropertyName = "gradeOverrideOnDifferentEnterpriseWorkContractToPosting")]
        public string GradeOverrideOnDifferentEnterpriseWorkContractToPosting { get; set; }
    }
}
