using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// One employee's entry in an annual leave view: grade, leave period, name, photo and person
    /// ID.
    /// </summary>
    public class SolveZoEmployeeAnnualLeave
    {
        public SolveZoEmployeeAnnualLeave()
        {
        }

        /// <summary>
        /// All arguments default to null, so any part, including the photo, may be absent.
        /// </summary>
        public SolveZoEmployeeAnnualLeave(GradeType gradeType = null, AnnualLeavePeriod annualLeavePeriod = null, string forename = null, string surname = null, int? personID = null, PhotoPhotoV1 photo = null)
        {
            GradeType = gradeType;
            AnnualLeavePeriod = annualLeavePeriod;
            Forename = forename;
            Surname = surname;
            // PersonID here is a nullable int, while SolveZoCurrentUserDetailsODataV1 holds
            // PersonID as a string; comparing the two needs a conversion.
            PersonID = personID;
            Photo = photo;
        }

        /// <summary>
        /// Gets or sets gradeType
        /// </summary>
        [JsonProperty(PropertyName = "gradeType")]
        public GradeType GradeType { get; set; }

        /// <summary>
        /// Gets or sets annualLeavePeriod
        /// </summary>
        [JsonProperty(PropertyName = "annualLeavePeriod")]
        public AnnualLeavePeriod AnnualLeavePeriod { get; set; }

        /// <summary>
        /// Gets or sets forename
        /// </summary>
        [JsonProperty(PropertyName = "forename")]
        public string Forename { get; set; }

        /// <summary>
        /// Gets or sets surname
        /// </summary>
        [JsonProperty(PropertyName = "surname")]
        public string Surname { get; set; }

        /// <summary>
        /// Gets or sets personID
        /// </summary>
        [JsonProperty(PropertyName = "personID")]
        public int? PersonID { get; set; }

        /// <summary>
        /// Gets or sets photo
        /// </summary>
        [JsonProperty(PropertyName = "photo")]
        public PhotoPhotoV1 Photo { get; set; }
    }
}
