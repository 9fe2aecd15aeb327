/*
 * Describes one vacant duty: references and IDs for the duty, its requirement, its roster location
 * and its shift, plus the shift names, the planned start and end as strings, and a count of
 * vacancies as a string. Most properties carry explicit JSON keys, but the last five have none, so
 * Newtonsoft.Json matches them by property name. There is only a parameterless constructor, so
 * instances are filled property by property.
 */
using Microsoft.Rest;
using Newtonsoft.Json;
using System;

namespace Loop.Core.Roster.Dto
{
        #pragma warning disable 1591

        public partial class LoopAvailableVacantDuty
        {
                public LoopAvailableVacantDuty()
                {
                }
                [JsonProperty(PropertyName = "duty")]
                public DutyReference Duty {get;set;}
                [JsonProperty(PropertyName = "dutyId")]
                public int? DutyId {get;set;}
                [JsonProperty(PropertyName = "dutyRequirement")]
                public EntityReference DutyRequirement {get;set;}
                /// <summary>
                /// DutyRequirementId, ShiftId and AllowRequestsOverRosterDemand are non-nullable,
                /// so an absent key leaves 0 or false, and an explicit JSON null makes
                /// Newtonsoft.Json throw during deserialization.
                /// </summary>
                [JsonProperty(PropertyName = "dutyRequirementId")]
                public int DutyRequirementId {get;set;}
                [JsonProperty(PropertyName = "shiftType")]
                public string ShiftType {get;set;}
                [JsonProperty(PropertyName = "shiftShortName")]
                public string ShiftShortName {get;set;}
                [JsonProperty(PropertyName = "shiftLongName")]
                public string ShiftLongName {get;set;}
                /// <summary>
                /// PlannedStart, PlannedEnd and NumberOfVacancies stay strings, so any date or
                /// number arithmetic needs the caller to parse them.
                /// </summary>
                [JsonProperty(PropertyName = "plannedStart")]
                public string PlannedStart {get;set;}
                [JsonProperty(PropertyName = "plannedEnd")]
                public string PlannedEnd {get;set;}
                [JsonProperty(PropertyName = "numberOfVacancies")]
                public string NumberOfVacancies {get;set;}
                [JsonProperty(PropertyName = "requrementName")]
                public string RequrementName {get;set;}
                [JsonProperty(PropertyName = "rosterLocation")]
                public EntityReference RosterLocation {get;set;}
                [JsonProperty(PropertyName = "rosterLocationId")]
                public int? RosterLocationId {get;set;}
                [JsonProperty(PropertyName = "rosterLocationName")]
                public string RosterLocationName {get;set;}
                [JsonProperty(PropertyName = "slaveDutyRequirement")]
                public EntityReference SlaveDutyRequirement {get;set;}
                [JsonProperty(PropertyName = "slaveDutyRequirementId")]
                public int? SlaveDutyRequirementId {get;set;}
                [JsonProperty(PropertyName = "shift")]
                public EntityReference Shift {get;set;}
                [JsonProperty(PropertyName = "shiftId")]
                public int ShiftId {get;set;}
                [JsonProperty(PropertyName = "allowRequestsOverRosterDemand")]
                public bool AllowRequestsOverRosterDemand {get;set;}
                /// <summary>
                /// This property and the next four have no JsonProperty, so Newtonsoft.Json reads
                /// each one by matching its property name case-insensitively and writes it under
                /// the C# name.
                /// </summary>
                public DateTime? PlannedRestStart {get; set;}
                public int? Duration {get; set;}
                public int? WorkTime {get; set;}
                public string OwningUnitShortName {get; set;}
                public short? ShiftColourOverrideStylistSuffix {get; set;}
        }
}
