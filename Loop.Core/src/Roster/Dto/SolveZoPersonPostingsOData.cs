/*
 * Describes one posting of a person to a unit, read from JSON with typed values: an integer
 * posting ID, nullable dates for the validity window and nullable flags. Missing keys leave those
 * members null, so an absent ValidTo gives null rather than a date.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoPersonPostingsOData
    {
        [JsonProperty(PropertyName = "unitID")]
        public string UnitID { get; set; }

        [JsonProperty(PropertyName = "postingName")]
        public string PostingName { get; set; }

        [JsonProperty(PropertyName = "unitName")]
        public string UnitName { get; set; }

        /// <summary>
        /// Typed int?, unlike the string PostingID in SolveZoPersonPostingsPerUnitOData, so a value
        /// taken from there must be parsed before it can be compared with this one.
        /// </summary>
        [JsonProperty(PropertyName = "postingID")]
        public int? PostingID { get; set; }

        /// <summary>
        /// Nothing in this type checks that ValidFrom comes before ValidTo.
        /// </summary>
        [JsonProperty(PropertyName = "validFrom")]
        public System.DateTime? ValidFrom { get; set; }

        [JsonProperty(PropertyName = "validTo")]
        public System.DateTime? ValidTo { get; set; }

        [JsonProperty(PropertyName = "isInBankUnit")]
        public bool? IsInBankUnit { get; set; }

        /// <summary>
        /// Null means the flag was not sent; code should not treat that as false unless it means
        /// to.
        /// </summary>
        [JsonProperty(PropertyName = "isPrimary")]
        public bool? IsPrimary { get; set; }

        public SolveZoPersonPostingsOData()
        {
        }

        /// <summary>
        /// Every argument is optional and is stored as given, so a caller can set, for example,
        /// only unitID and postingID and leave the other six members null.
        /// </summary>
        public SolveZoPersonPostingsOData(string unitID = default(string), string postingName = default(string), string unitName = default(string), int? postingID = default(int?), System.DateTime? validFrom = default(System.DateTime?), System.DateTime? validTo = default(System.DateTime?), bool? isInBankUnit = default(bool?), bool? isPrimary = default(bool?))
        {
            this.UnitID = unitID;
            this.PostingName = postingName;
            this.UnitName = unitName;
            this.PostingID = postingID;
            this.ValidFrom = validFrom;
            this.ValidTo = validTo;
            this.IsInBankUnit = isInBankUnit;
            this.IsPrimary = isPrimary;
        }
    }
}
