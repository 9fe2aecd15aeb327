/*
 * Holds a command's outcome as an OData metadata string, an ok flag and a list of Error items.
 */
namespace Loop.Core.Roster.Dto
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    public class CommandResponse
    {
        public CommandResponse()
        {
        }


        public CommandResponse(string odataMetadata = null, bool? ok = null, IList<Error> errors = null)
        {
            OdataMetadata = odataMetadata;
            Ok = ok;
            Errors = errors;
        }



        [JsonProperty(PropertyName = "odataMetadata")]
        public string OdataMetadata { get; set; }


        /// <summary>
        /// Nullable, so it has three states: true, false, or null when the key is missing, and null
        /// is not the same as false.
        /// </summary>
        [JsonProperty(PropertyName = "ok")]
        public bool? Ok { get; set; }


        /// <summary>
        /// May be null rather than empty when no errors are sent.
        /// </summary>
        [JsonProperty(PropertyName = "errors")]
        public IList<Error> Errors { get; set; }
    }
}
