using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto.HealthRoster.Grades

{
    /// <summary>
    /// The lowercase "value" property binds to the OData "value" array without an attribute.
    /// </summary>
    public class HealthRosterGradesDto
    {
        [JsonProperty("odata.metadata")]
        public string OdataMetadata { get; set; }

        public List<HealthRosterGradeDto> value { get; set; }
    }

    public class HealthRosterGradeDto
    {
        /// <summary>
        /// The "ID" key maps to Id; a missing value becomes 0.
        /// </summary>
        [JsonProperty("ID")]
        public int Id { get; set; }

        [JsonProperty("ShortName")]
        public string ShortName { get; set; }

        [JsonProperty("LongName")]
        public string LongName { get; set; }

        [JsonProperty("Code")]
        public string Code { get; set; }
    }

    /// <summary>
    /// Grade types list whose items arrive under "value".
    /// </summary>
    public class HealthRosterGradeTypesDto
    {
        [JsonProperty("odata.metadata")]
        public string OdataMetadata { get; set; }
        
        public List<HealthRosterGradeTypeDto> value { get; set; }
    }
}
