/*
 * Holds a list of LoopAvailableVacantDuty entries from the JSON key "loopAvailableVacantDuty", so
 * one reply can carry many vacant duties.
 */
using System.Collections.Generic;
using Microsoft.Rest;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
        #pragma warning disable 1591

        public partial class LoopAvailableVacantDutys
        {
                public LoopAvailableVacantDutys()
                {
                }
                /// <summary>
                /// Omitting the argument leaves the list null, so check for null before iterating.
                /// </summary>
                public LoopAvailableVacantDutys(IList<LoopAvailableVacantDuty> loopAvailableVacantDuty = default(IList<LoopAvailableVacantDuty>))
                {
                        this.LoopAvailableVacantDuty = loopAvailableVacantDuty;
                }
                [JsonProperty(PropertyName = "loopAvailableVacantDuty")]
                public IList<LoopAvailableVacantDuty> LoopAvailableVacantDuty {get;set;}
        }
}
