/*
 * Holds eight figures as string properties, each mapped by Newtonsoft.Json to a camel-case key of
 * the same name, so the object can be filled from or written to a JSON payload. The figures form
 * four pairs, one in minutes and one in days, for base, continuous service, carry forward and
 * lieu; nothing here converts one unit to the other or checks that a pair agrees.
 */
using SQLite;
using Loop.Framework.Core;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>Details</summary>
    public class Details
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Details"/> class.
        /// </summary>
        public Details()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Details"/> class.
        /// </summary>
        public Details(string baseMins = default(string), string continuousServiceMins = default(string), string carryForwardMins = default(string), string lieuMins = default(string), string baseDays = default(string), string continuousServiceDays = default(string), string carryForwardDays = default(string), string lieuDays = default(string))
        {
            // Every parameter defaults to null, so a caller may set any subset by name; omitted
            // fields stay null rather than becoming empty strings or zero.
            BaseMins = baseMins;
            ContinuousServiceMins = continuousServiceMins;
            CarryForwardMins = carryForwardMins;
            LieuMins = lieuMins;
            BaseDays = baseDays;
            ContinuousServiceDays = continuousServiceDays;
            CarryForwardDays = carryForwardDays;
            LieuDays = lieuDays;
        }

        /// <summary>
        /// Each figure is typed as string, so the text in the JSON is stored as it is; any parsing
        /// to a number is left to whatever reads this object.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "baseMins")]
        public string BaseMins { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "continuousServiceMins")]
        public string ContinuousServiceMins { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "carryForwardMins")]
        public string CarryForwardMins { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "lieuMins")]
        public string LieuMins { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "baseDays")]
        public string BaseDays { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "continuousServiceDays")]
        public string ContinuousServiceDays { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "carryForwardDays")]
        public string CarryForwardDays { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "lieuDays")]
        public string LieuDays { get; set; }
    }
}
