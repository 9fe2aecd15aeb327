/*
 * One person assigned to a LocationViewDuty: their identity, name, contact details and grade,
 * whether they belong to the same organisational unit, their actual start and end times, and the
 * supervision links to a supervisor and to the people they supervise. Newtonsoft.Json maps each
 * property by its JsonProperty key and converts the two date-time keys into DateTime values.
 */
using System.Collections.Generic;
using Microsoft.Rest;
using Newtonsoft.Json;
using System;

namespace Loop.Core.Roster.Dto
{
        #pragma warning disable 1591

        public partial class LocationViewDutyAssignment
        {
                public LocationViewDutyAssignment()
                {
                }
                /// <summary>
                /// Every parameter defaults to null; supervisedPersonDetails takes a concrete List
                /// rather than the IList used by the other collections in these classes, so callers
                /// must pass a List&lt;LoopPersonSupervisionDetails&gt;.
                /// </summary>
                public LocationViewDutyAssignment(int? personID = default(int?), string surname = default(string), string forenames = default(string), string contactNumber = default(string), string emailAddress = default(string), bool? isSameOrgUnit = default(bool?), DateTime? actualDutyStart = default(DateTime?), DateTime? actualDutyEnd = default(DateTime?), string externalIdentity = default(string), string gradeShortName = default(string), LoopPersonSupervisionDetails supervisorPersonDetails = default(LoopPersonSupervisionDetails), List<LoopPersonSupervisionDetails> supervisedPersonDetails = default(List<LoopPersonSupervisionDetails>))
                {
                        this.PersonID = personID;
                        this.Surname = surname;
                        this.Forenames = forenames;
                        this.ContactNumber = contactNumber;
                        this.EmailAddress = emailAddress;
                        this.IsSameOrgUnit = isSameOrgUnit;
                        this.ActualDutyStart = actualDutyStart;
                        this.ActualDutyEnd = actualDutyEnd;
                        this.ExternalIdentity = externalIdentity;
                        this.GradeShortName = gradeShortName;
                        this.SupervisorPersonDetails = supervisorPersonDetails;
                        this.SupervisedPersonDetails = supervisedPersonDetails;
                }
                [JsonProperty(PropertyName = "personID")]
                public int? PersonID {get;set;}
                [JsonProperty(PropertyName = "surname")]
                public string Surname {get;set;}
                [JsonProperty(PropertyName = "forenames")]
                public string Forenames {get;set;}
                [JsonProperty(PropertyName = "contactNumber")]
                public string ContactNumber {get;set;}
                [JsonProperty(PropertyName = "emailAddress")]
                public string EmailAddress {get;set;}
                /// <summary>
                /// A nullable bool keeps three states: true, false, or null when the key is absent
                /// or null.
                /// </summary>
                [JsonProperty(PropertyName = "isSameOrgUnit")]
                public bool? IsSameOrgUnit {get;set;}
                /// <summary>
                /// Newtonsoft.Json parses this from the reply's date string; an absent or null
                /// value stays null, so a missing value is not confused with DateTime.MinValue.
                /// </summary>
                [JsonProperty(PropertyName = "actualDutyStart")]
                public System.DateTime? ActualDutyStart {get;set;}
                [JsonProperty(PropertyName = "actualDutyEnd")]
                public System.DateTime? ActualDutyEnd {get;set;}
                [JsonProperty(PropertyName = "externalIdentity")]
                public string ExternalIdentity {get;set;}
                [JsonProperty(PropertyName = "gradeShortName")]
                public string GradeShortName {get;set;}
                /// <summary>
                /// SupervisorPersonDetails holds at most one person, while SupervisedPersonDetails
                /// can hold many, and either may be null.
                /// </summary>
                [JsonProperty(PropertyName = "supervisorPersonDetails")]
                public LoopPersonSupervisionDetails SupervisorPersonDetails {get;set;}
                [JsonProperty(PropertyName = "supervisedPersonDetails")]
                public List<LoopPersonSupervisionDetails> SupervisedPersonDetails {get;set;}
        }
}
