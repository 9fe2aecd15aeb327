/*
 * Deserialises an OData-style list of call-out rates; each rate has an ID, code, description and
 * default flag.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto.CallOuts
{
    public class CallOutRatesDto
    {
        [JsonProperty("odata.metadata")]
        public string OdataMetadata { get; set; }
        public List<CallOutRateDto> value { get; set; }
    }

    /// <summary>
    /// Also used for the Rates list in CallOutRatesAndReasonsDto.
    /// </summary>
    public class CallOutRateDto
    {
        public int ID { get; set; }
        public bool IsDefault { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
