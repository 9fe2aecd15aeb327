/*
 * Holds one person assigned to a duty, with contact details and the actual start and end of the
 * duty, as strings mapped to JSON members. It has no behaviour: Newtonsoft.Json fills it through
 * the parameterless constructor, and the optional-argument constructor stores whatever it is
 * given.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoLocationDutyAssignment
    {
        public SolveZoLocationDutyAssignment() { }

        public SolveZoLocationDutyAssignment(string personID = null, string surname = null, string forenames = null, string contactNumber = null, string emailAddress = null, string isSameOrgUnit = null, string actualDutyStart = null, string actualDutyEnd = null)
        {
            this.PersonID = personID;
            this.Surname = surname;
            this.Forenames = forenames;
            this.ContactNumber = contactNumber;
            this.EmailAddress = emailAddress;
            this.IsSameOrgUnit = isSameOrgUnit;
            this.ActualDutyStart = actualDutyStart;
            this.ActualDutyEnd = actualDutyEnd;
        }

        [JsonProperty(PropertyName = "personID")]
        public string PersonID {get;set;}


        [JsonProperty(PropertyName = "surname")]
        public string Surname {get;set;}


        [JsonProperty(PropertyName = "forenames")]
        public string Forenames {get;set;}


        /// <summary>
        /// The contact number and email address are stored verbatim, with no format checks.
        /// </summary>
        [JsonProperty(PropertyName = "contactNumber")]
        public string ContactNumber {get;set;}


        [JsonProperty(PropertyName = "emailAddress")]
        public string EmailAddress {get;set;}


        /// <summary>
        /// A yes/no value carried as a string, so callers compare text rather than read a bool.
        /// </summary>
        [JsonProperty(PropertyName = "isSameOrgUnit")]
        public string IsSameOrgUnit {get;set;}


        /// <summary>
        /// The actual times are kept apart from the duty's planned StartTime and EndTime, and
        /// nothing here links the two.
        /// </summary>
        [JsonProperty(PropertyName = "actualDutyStart")]
        public string ActualDutyStart {get;set;}


        [JsonProperty(PropertyName = "actualDutyEnd")]
        public string ActualDutyEnd {get;set;}
    }
}
