/*
 * One duty within a LocationViewActivity, with its times, shift, grade, fulfilment state, contact
 * details, notices, notes and rest periods, plus the people assigned to it under Assignments.
 * Newtonsoft.Json fills it through the parameterless constructor and the JsonProperty keys, while
 * the long constructor is for building a duty in code. Its lists and the nested
 * ActivityDetailsLoopActivityDetails may each be null when the reply omits them.
 */
using System.Collections.Generic;
using Microsoft.Rest;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
        #pragma warning disable 1591

        public partial class LocationViewDuty
        {
                public LocationViewDuty()
                {
                }
                /// <summary>
                /// All nineteen parameters default to null, so callers can name just the ones they
                /// need, for example new LocationViewDuty(shiftShortName: "X", workTime: 0), and
                /// every other property stays null.
                /// </summary>
                public LocationViewDuty(IList<RestPeriodEntry> restPeriods = default(IList<RestPeriodEntry>), IList<LocationViewDutyAssignment> assignments = default(IList<LocationViewDutyAssignment>), string resourcingOrgUnitShortName = default(string), string gradeSpecificationName = default(string), string shiftShortName = default(string), string startTime = default(string), string endTime = default(string), int? workTime = default(int?), string fulfillmentTypeName = default(string), string fulfillmentStatusName = default(string), string fulfillmentCategoryName = default(string), string requirementTypeName = default(string), string address = default(string), IList<LocationViewDutyNotice> notices = default(IList<LocationViewDutyNotice>), string unitBankNote = default(string), string contactTelephone = default(string), string contactPerson = default(string), IList<Note> notes = default(IList<Note>), ActivityDetailsLoopActivityDetails activityDetails = default(ActivityDetailsLoopActivityDetails))
                {
                        this.RestPeriods = restPeriods;
                        this.Assignments = assignments;
                        this.ResourcingOrgUnitShortName = resourcingOrgUnitShortName;
                        this.GradeSpecificationName = gradeSpecificationName;
                        this.ShiftShortName = shiftShortName;
                        this.StartTime = startTime;
                        this.EndTime = endTime;
                        this.WorkTime = workTime;
                        this.FulfillmentTypeName = fulfillmentTypeName;
                        this.FulfillmentStatusName = fulfillmentStatusName;
                        this.FulfillmentCategoryName = fulfillmentCategoryName;
                        this.RequirementTypeName = requirementTypeName;
                        this.Address = address;
                        this.Notices = notices;
                        this.UnitBankNote = unitBankNote;
                        this.ContactTelephone = contactTelephone;
                        this.ContactPerson = contactPerson;
                        this.Notes = notes;
                        this.ActivityDetails = activityDetails;
                }
                [JsonProperty(PropertyName = "restPeriods")]
                public IList<RestPeriodEntry> RestPeriods {get;set;}
                /// <summary>
                /// Each LocationViewDutyAssignment describes one person on this duty; the list may
                /// be null or empty, so check for both before iterating.
                /// </summary>
                [JsonProperty(PropertyName = "assignments")]
                public IList<LocationViewDutyAssignment> Assignments {get;set;}
                [JsonProperty(PropertyName = "resourcingOrgUnitShortName")]
                public string ResourcingOrgUnitShortName {get;set;}
                [JsonProperty(PropertyName = "gradeSpecificationName")]
                public string GradeSpecificationName {get;set;}
                [JsonProperty(PropertyName = "shiftShortName")]
                public string ShiftShortName {get;set;}
                /// <summary>
                /// StartTime and EndTime are strings, not DateTime, so Newtonsoft.Json copies them
                /// as written, and any date arithmetic needs the caller to parse them first.
                /// </summary>
                [JsonProperty(PropertyName = "startTime")]
                public string StartTime {get;set;}
                [JsonProperty(PropertyName = "endTime")]
                public string EndTime {get;set;}
                /// <summary>
                /// A missing or null "workTime" gives null, which differs from an explicit 0.
                /// </summary>
                [JsonProperty(PropertyName = "workTime")]
                public int? WorkTime {get;set;}
                /// <summary>
                /// The three fulfilment fields and RequirementTypeName are plain names, and nothing
                /// here restricts them to a fixed set.
                /// </summary>
                [JsonProperty(PropertyName = "fulfillmentTypeName")]
                public string FulfillmentTypeName {get;set;}
                [JsonProperty(PropertyName = "fulfillmentStatusName")]
                public string FulfillmentStatusName {get;set;}
                [JsonProperty(PropertyName = "fulfillmentCategoryName")]
                public string FulfillmentCategoryName {get;set;}
                [JsonProperty(PropertyName = "requirementTypeName")]
                public string RequirementTypeName {get;set;}
                [JsonProperty(PropertyName = "address")]
                public string Address {get;set;}
                /// <summary>
                /// Each LocationViewDutyNotice wraps a single notice string, while Notes uses the
                /// separate Note type.
                /// </summary>
                [JsonProperty(PropertyName = "notices")]
                public IList<LocationViewDutyNotice> Notices {get;set;}
                /// <summary>
                /// UnitBankNote is a single string, kept apart from the Notices and Notes lists.
                /// </summary>
                [JsonProperty(PropertyName = "unitBankNote")]
                public string UnitBankNote {get;set;}
                [JsonProperty(PropertyName = "contactTelephone")]
                public string ContactTelephone {get;set;}
                [JsonProperty(PropertyName = "contactPerson")]
                public string ContactPerson {get;set;}
                [JsonProperty(PropertyName = "notes")]
                public IList<Note> Notes {get;set;}
                /// <summary>
                /// A nested object from the "activityDetails" key; it is null when the reply omits
                /// it.
                /// </summary>
                [JsonProperty(PropertyName = "activityDetails")]
                public ActivityDetailsLoopActivityDetails ActivityDetails {get;set;}
        }
}
