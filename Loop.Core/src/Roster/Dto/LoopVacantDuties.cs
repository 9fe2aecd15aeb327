/*
 * Wraps one LoopAvailableVacantDutys object under the key "loopAvailableVacantDutys". It stays
 * null unless it is passed in or present in the JSON.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class LoopVacantDuties
    {
        public LoopVacantDuties()
        {
        }

        public LoopVacantDuties(
            LoopAvailableVacantDutys loopAvailableVacantDutys = null)
        {
            LoopAvailableVacantDutys = loopAvailableVacantDutys;
        }

        [JsonProperty(PropertyName = "loopAvailableVacantDutys")]
        public LoopAvailableVacantDutys LoopAvailableVacantDutys { get; set; }
    }
}
