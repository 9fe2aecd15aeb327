/*
 * Deserialises an OData-style reply whose value list holds combined entries, each bundling
 * call-out rates with call-out reasons.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto.CallOuts
{
    public class CallOutRatesReasonsDto
    {
        [JsonProperty("odata.metadata")]
        public string OdataMetadata { get; set; }
        public List<CallOutRatesAndReasonsDto> value { get; set; }
    }

    public class CallOutRatesAndReasonsDto
    {
        public List<CallOutRateDto> Rates { get; set; }
        public List<CallOutReasonDto> Reasons { get; set; }
    }
}
