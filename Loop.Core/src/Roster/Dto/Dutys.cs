using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Wrapper whose only field is the "solveZoLocationDuty" list; the list stays null unless
    /// supplied or present in the JSON.
    /// </summary>
    public class Dutys
    {
        public Dutys() { }

        public Dutys(IList<SolveZoLocationDuty> solveZoLocationDuty = null)
        {
            SolveZoLocationDuty = solveZoLocationDuty;
        }

        [JsonProperty(PropertyName = "solveZoLocationDuty")]
        public IList<SolveZoLocationDuty> SolveZoLocationDuty { get; set; }
    }
}
