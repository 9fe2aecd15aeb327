/*
 * Carries one work contract entry of a person for JSON binding through Newtonsoft.Json. The
 * attributes fix the JSON names, and a reply that omits a property leaves it null.
 */
using Newtonsoft.Json;
using System;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoPersonWorkContractsODataV1
    {

        /// <summary>
        /// Initializes a new instance of the SolveZoPersonWorkContractsODataV1
        /// class.
        /// </summary>
        public SolveZoPersonWorkContractsODataV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SolveZoPersonWorkContractsODataV1
        /// class.
        /// </summary>
        public SolveZoPersonWorkContractsODataV1(string type = default(string), string posting = default(string), string validFrom = default(string), string validTo = default(string))
        {
            // Values are copied in as given; nothing is validated, and defaults are null.
            Type = type;
            Posting = posting;
            ValidFrom = validFrom;
            ValidTo = validTo;
        }

        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        [JsonProperty(PropertyName = "posting")]
        public string Posting { get; set; }

        /// <summary>
        /// Like ValidTo, this is unparsed text, so any date comparison needs the caller to parse it
        /// first.
        /// </summary>
        [JsonProperty(PropertyName = "validFrom")]
        public string ValidFrom { get; set; }

        [JsonProperty(PropertyName = "validTo")]
        public string ValidTo { get; set; }

    }
}
