/*
 * Holds a single posting entry inside a unit group, bound to JSON through Newtonsoft.Json and
 * stored as five strings with no conversion or checks.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Posting within a unit; the ID, validity bounds and IsPrimary are all strings, unlike the int
    /// and date types in SolveZoPersonPostingsOData.
    /// </summary>
    public class SolveZoPersonPostingsPerUnitOData
    {
        /// <summary>
        /// As text, an ID of "12" does not compare equal to the int? 12 in
        /// SolveZoPersonPostingsOData without parsing, and extra spaces or leading zeros also make
        /// string matches fail.
        /// </summary>
        [JsonProperty(PropertyName = "postingID")]
        public string PostingID { get; set; }

        [JsonProperty(PropertyName = "postingName")]
        public string PostingName { get; set; }

        [JsonProperty(PropertyName = "validFrom")]
        public string ValidFrom { get; set; }

        [JsonProperty(PropertyName = "validTo")]
        public string ValidTo { get; set; }

        [JsonProperty(PropertyName = "isPrimary")]
        public string IsPrimary { get; set; }

        public SolveZoPersonPostingsPerUnitOData()
        {
        }

        /// <summary>
        /// All five arguments default to null and are stored unchanged.
        /// </summary>
        public SolveZoPersonPostingsPerUnitOData(string postingID = default(string), string postingName = default(string), string validFrom = default(string), string validTo = default(string), string isPrimary = default(string))
        {
            this.PostingID = postingID;
            this.PostingName = postingName;
            this.ValidFrom = validFrom;
            this.ValidTo = validTo;
            this.IsPrimary = isPrimary;
        }
    }
}
