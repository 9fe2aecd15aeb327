/*
 * Holds a person's supervision contact details: forename, surname, activity location, grade short
 * name, work telephone and a PersonPhoto, each under a camelCase JSON key.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class LoopPersonSupervisionDetails
    {
        public LoopPersonSupervisionDetails()
        {
        }

        /// <summary>
        /// All arguments are optional and are copied straight across. PersonPhoto is a reference
        /// type, so the stored Photo is the caller's own instance, not a copy.
        /// </summary>
        public LoopPersonSupervisionDetails(
            string forename = null,
            string surname = null,
            string activityLocation = null,
            string gradeShortName = null,
            string workTelephone = null,
            PersonPhoto photo = null)
        {
            Forename = forename;
            Surname = surname;
            ActivityLocation = activityLocation;
            GradeShortName = gradeShortName;
            WorkTelephone = workTelephone;
            Photo = photo;
        }

        [JsonProperty(PropertyName = "forename")]
        public string Forename { get; set; }

        [JsonProperty(PropertyName = "surname")]
        public string Surname { get; set; }

        [JsonProperty(PropertyName = "activityLocation")]
        public string ActivityLocation { get; set; }

        [JsonProperty(PropertyName = "gradeShortName")]
        public string GradeShortName { get; set; }

        [JsonProperty(PropertyName = "workTelephone")]
        public string WorkTelephone { get; set; }

        /// <summary>
        /// Null when no photo was given to the constructor or the JSON lacked "photo".
        /// </summary>
        [JsonProperty(PropertyName = "photo")]
        public PersonPhoto Photo { get; set; }
    }
}
