/*
 * Deserialises an OData-style list of call-out reasons; each reason has an ID, name, description
 * and default flag.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto.CallOuts
{
    public class CallOutReasonsDto
    {
        [JsonProperty("odata.metadata")]
        public string OdataMetadata { get; set; }
        public List<CallOutReasonDto> value { get; set; }
    }

    /// <summary>
    /// Also used for the Reasons list in CallOutRatesAndReasonsDto.
    /// </summary>
    public class CallOutReasonDto
    {
        public int ID { get; set; }
        public bool IsDefault { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
    }
}
