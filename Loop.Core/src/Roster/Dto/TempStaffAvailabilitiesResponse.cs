/*
 * Binds the "tempStaffAvailabilities" key to one LoopTempStaffAvailabilities object and has only
 * the default constructor.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto

{
    public class TempStaffAvailabilitiesResponse
    {

        [JsonProperty(PropertyName = "tempStaffAvailabilities")]
        public LoopTempStaffAvailabilities TempStaffAvailabilities { get; set; }
    }
}
