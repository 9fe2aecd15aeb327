/*
 * Reply for roster commands that return no typed data: GetActualResult hands back the
 * responseObject directly, whose ok flag and error messages report the outcome.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto.Base
{
    public class RosterApiCommandResultResponse
    {
        [JsonProperty("responseObject")]
        public RosterApiCommandResult Response { get; set; }

        public RosterApiCommandResult GetActualResult() => this.Response;
    }

    public class RosterApiResultErrorMessages
    {
        [JsonProperty("message")]
        public string Message { get; set; }
    }

    public class RosterApiCommandResult
    {
        /// <summary>
        /// Unlike the list DTOs, this key is read undotted as odataMetadata.
        /// </summary>
        [JsonProperty("odataMetadata")]
        public string OdataMetadata { get; set; }

        [JsonProperty("ok")]
        public bool Ok { get; set; }

        [JsonProperty("errors")]
        public List<RosterApiResultErrorMessages> Errors { get; set; }
    }
}
