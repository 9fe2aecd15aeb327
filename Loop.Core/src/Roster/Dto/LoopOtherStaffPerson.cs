/*
 * Carries one person on an other-staff duty: forename, surname, external identity, grade short
 * name, requirement type and two flags for being in charge and being supervised, each mapped to a
 * camelCase JSON key.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class LoopOtherStaffPerson 
    {
        public LoopOtherStaffPerson()
        {
        }

        /// <summary>
        /// Every parameter defaults to null, so callers can set any subset by name. Values are
        /// stored as given, without checks.
        /// </summary>
        public LoopOtherStaffPerson(
            string forename = null,
            string surname = null,
            string externalIdentity = null,
            string gradeShortName = null,
            string requirementTypeName = null,
            bool? isInCharge = null,
            bool? isSupervised = null )
        {
            Forename = forename;
            Surname = surname;
            ExternalIdentity = externalIdentity;
            GradeShortName = gradeShortName;
            RequirementTypeName = requirementTypeName;
            IsInCharge = isInCharge;
            IsSupervised = isSupervised;
        }

        [JsonProperty(PropertyName = "forename")]
        public string Forename { get; set; }

        [JsonProperty(PropertyName = "surname")]
        public string Surname { get; set; }

        [JsonProperty(PropertyName = "externalIdentity")]
        public string ExternalIdentity { get; set; }

        [JsonProperty(PropertyName = "gradeShortName")]
        public string GradeShortName { get; set; }

        [JsonProperty(PropertyName = "requirementTypeName")]
        public string RequirementTypeName { get; set; }

        /// <summary>
        /// IsInCharge and IsSupervised are nullable, so null (not supplied) stays distinct from an
        /// explicit false. A plain bool test needs a null check or a comparison with true.
        /// </summary>
        [JsonProperty(PropertyName = "isInCharge")]
        public bool? IsInCharge { get; set; }

        [JsonProperty(PropertyName = "isSupervised")]
        public bool? IsSupervised { get; set; }
    }
}
