/*
 * Groups a person's postings under one unit: the unit's ID and name sit at the top level, and the
 * postings within it come through the nested PostingsPerUnit wrapper. Deserialization goes through
 * the parameterless constructor and then sets each property. The other constructor just copies its
 * six arguments.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Unit-grouped form of postings; unlike SolveZoPersonPostingsOData, ValidFrom, ValidTo and
    /// IsPrimary are strings and need parsing.
    /// </summary>
    public class SolveZoPersonPostingsODataSolveZoPersonPostingsODataV1
    {
        /// <summary>
        /// To reach the individual postings, read PostingsPerUnit.PersonPostingsPerUnit. Both the
        /// wrapper and its list may be null when their keys are absent, so each level needs a null
        /// check.
        /// </summary>
        [JsonProperty(PropertyName = "postingsPerUnit")]
        public SolveZoPersonPostingsPerUnitODataPostingsPerUnit PostingsPerUnit { get; set; }

        [JsonProperty(PropertyName = "unitID")]
        public string UnitID { get; set; }

        [JsonProperty(PropertyName = "unitName")]
        public string UnitName { get; set; }

        [JsonProperty(PropertyName = "validFrom")]
        public string ValidFrom { get; set; }

        [JsonProperty(PropertyName = "validTo")]
        public string ValidTo { get; set; }

        /// <summary>
        /// This unit-level IsPrimary sits beside per-posting IsPrimary strings in the nested list,
        /// and this type does not relate the two.
        /// </summary>
        [JsonProperty(PropertyName = "isPrimary")]
        public string IsPrimary { get; set; }

        public SolveZoPersonPostingsODataSolveZoPersonPostingsODataV1()
        {
        }

        public SolveZoPersonPostingsODataSolveZoPersonPostingsODataV1(SolveZoPersonPostingsPerUnitODataPostingsPerUnit postingsPerUnit = default(SolveZoPersonPostingsPerUnitODataPostingsPerUnit), string unitID = default(string), string unitName = default(string), string validFrom = default(string), string validTo = default(string), string isPrimary = default(string))
        {
            this.PostingsPerUnit = postingsPerUnit;
            this.UnitID = unitID;
            this.UnitName = unitName;
            this.ValidFrom = validFrom;
            this.ValidTo = validTo;
            this.IsPrimary = isPrimary;
        }
    }
}
