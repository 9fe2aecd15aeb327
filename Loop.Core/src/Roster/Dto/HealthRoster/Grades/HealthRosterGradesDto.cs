/*
 * Shapes two OData list replies for Newtonsoft.Json, one of grades and one of grade types. Each
 * envelope keeps the "odata.metadata" string and a value list whose lowercase name binds to the
 * feed's "value" array. Rows map the upper-case "ID" key to Id. Grade rows add short and long
 * names and a code, while grade-type rows add ordering, flags and a validity window.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto.HealthRoster.Grades

{
    public class HealthRosterGradesDto
    {
        [JsonProperty("odata.metadata")]
        public string OdataMetadata { get; set; }

        public List<HealthRosterGradeDto> value { get; set; }
    }

    public class HealthRosterGradeDto
    {
        [JsonProperty("ID")]
        public int Id { get; set; }

        [JsonProperty("ShortName")]
        public string ShortName { get; set; }

        [JsonProperty("LongName")]
        public string LongName { get; set; }

        [JsonProperty("Code")]
        public string Code { get; set; }
    }

    public class HealthRosterGradeTypesDto
    {
        [JsonProperty("odata.metadata")]
        public string OdataMetadata { get; set; }
        
        public List<HealthRosterGradeTypeDto> value { get; set; }
    }

    /// <summary>
    /// One grade type row of the OData list; the other keys match the property names.
    /// </summary>
    public class HealthRosterGradeTypeDto
    {
        [JsonProperty("ID")]
        public int Id { get; set; }

        public string Code { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ExternalReference { get; set; }
        /// <summary>
        /// These ints and bools read as 0 or false when the key is absent, and a JSON null for any
        /// of them makes Newtonsoft throw.
        /// </summary>
        public int SortOrder { get; set; }
        public int ComplianceGracePeriod { get; set; }
        public bool UsedInHppdCalculation { get; set; }
        public bool SetCancelDemandOnAddEditUnavailability { get; set; }
        public bool IsTraining { get; set; }
        public bool HideInRosterAnalysis { get; set; }
        public bool CanSendDutiesToCloudStaff { get; set; }
        public System.DateTimeOffset ValidFrom { get; set; }
        public System.DateTimeOffset ValidTo { get; set; }
    }
}
