/*
 * Describes one team roster member: identity and grade as strings, plus photo, duties and
 * non-effective periods as nested objects, all bound to JSON names through Newtonsoft.Json.
 * SolveZoTeamRosterMembers holds a list of these under SolveZoTeamRosterMember. SolveZoTeamRoster
 * reaches the members through that wrapper.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoTeamRosterMember
    {

        /// <summary>
        /// Initializes a new instance of the SolveZoTeamRosterMember class.
        /// </summary>
        public SolveZoTeamRosterMember()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SolveZoTeamRosterMember class.
        /// </summary>
        public SolveZoTeamRosterMember(Photo photo = default(Photo), Duties duties = default(Duties), NonEffectivePeriods nonEffectivePeriods = default(NonEffectivePeriods), string personID = default(string), string staffNumber = default(string), string forenames = default(string), string surname = default(string), string grade = default(string))
        {
            // Every argument is optional and stored unchecked, so a member built from PersonID
            // alone has null photo, duties and absences.
            Photo = photo;
            Duties = duties;
            NonEffectivePeriods = nonEffectivePeriods;
            PersonID = personID;
            StaffNumber = staffNumber;
            Forenames = forenames;
            Surname = surname;
            Grade = grade;
        }

        [JsonProperty(PropertyName = "photo")]
        public Photo Photo { get; set; }

        [JsonProperty(PropertyName = "duties")]
        public Duties Duties { get; set; }

        [JsonProperty(PropertyName = "nonEffectivePeriods")]
        public NonEffectivePeriods NonEffectivePeriods { get; set; }

        /// <summary>
        /// PersonID and StaffNumber are separate keys and the code ties neither to the other, so
        /// lookups must choose one.
        /// </summary>
        [JsonProperty(PropertyName = "personID")]
        public string PersonID { get; set; }

        [JsonProperty(PropertyName = "staffNumber")]
        public string StaffNumber { get; set; }

        [JsonProperty(PropertyName = "forenames")]
        public string Forenames { get; set; }

        [JsonProperty(PropertyName = "surname")]
        public string Surname { get; set; }

        [JsonProperty(PropertyName = "grade")]
        public string Grade { get; set; }

    }
}
