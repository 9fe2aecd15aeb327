using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// V1 team member built on the V1 photo, duties and absence types. The identity fields match
    /// SolveZoTeamRosterMember, but the nested types do not, so the two members are not
    /// interchangeable.
    /// </summary>
    public class SolveZoTeamRosterMemberSolveZoTeamRosterMemberv1
    {

        /// <summary>
        /// Initializes a new instance of the
        /// SolveZoTeamRosterMemberSolveZoTeamRosterMemberv1 class.
        /// </summary>
        public SolveZoTeamRosterMemberSolveZoTeamRosterMemberv1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// SolveZoTeamRosterMemberSolveZoTeamRosterMemberv1 class.
        /// </summary>
        public SolveZoTeamRosterMemberSolveZoTeamRosterMemberv1(PhotoPhotoV1 photo = default(PhotoPhotoV1), DutiesDutiesV1 duties = default(DutiesDutiesV1), NonEffectivePeriodsNonEffectivePeriodsV1 nonEffectivePeriods = default(NonEffectivePeriodsNonEffectivePeriodsV1), string personID = default(string), string staffNumber = default(string), string forenames = default(string), string surname = default(string), string grade = default(string))
        {
            // Every argument defaults to null, so a member built with only some arguments has null
            // for the rest.
            Photo = photo;
            Duties = duties;
            NonEffectivePeriods = nonEffectivePeriods;
            PersonID = personID;
            StaffNumber = staffNumber;
            Forenames = forenames;
            Surname = surname;
            Grade = grade;
        }

        /// <summary>
        /// PhotoPhotoV1 may be null when the reply sends no photo; callers must guard before
        /// rendering.
        /// </summary>
        [JsonProperty(PropertyName = "photo")]
        public PhotoPhotoV1 Photo { get; set; }

        [JsonProperty(PropertyName = "duties")]
        public DutiesDutiesV1 Duties { get; set; }

        [JsonProperty(PropertyName = "nonEffectivePeriods")]
        public NonEffectivePeriodsNonEffectivePeriodsV1 NonEffectivePeriods { get; set; }

        /// <summary>
        /// Identity fields are strings, and no uniqueness of PersonID or StaffNumber is enforced
        /// within a team.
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
