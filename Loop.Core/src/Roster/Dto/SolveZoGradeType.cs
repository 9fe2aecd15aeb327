/*
 * Carries a single grade type name, mapped to the JSON member "gradeTypeName", which stays null
 * when that member is absent.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoGradeType
    {
        public SolveZoGradeType() { }

        public SolveZoGradeType(string gradeTypeName = null)
        {
            this.GradeTypeName = gradeTypeName;
        }

        [JsonProperty(PropertyName = "gradeTypeName")]
        public string GradeTypeName {get;set;}
    }
}
