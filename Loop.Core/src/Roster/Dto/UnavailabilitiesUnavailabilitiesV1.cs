/*
 * Uses the same JSON key and item type as UnavailabilitiesResponse, but adds constructors and
 * names the property SolveZoUnvailabilities, so either class can read the same body.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto

{
    public class UnavailabilitiesUnavailabilitiesV1
    {
        public UnavailabilitiesUnavailabilitiesV1()
        {
        }

        public UnavailabilitiesUnavailabilitiesV1(IList<SolveZoAvailabilitiesODataSolveZoAvailabilitiesV1> solveZoUnvailabilities = default)
        {
            SolveZoUnvailabilities = solveZoUnvailabilities;
        }

        [JsonProperty(PropertyName = "solveZoUnvailabilities")]
        public IList<SolveZoAvailabilitiesODataSolveZoAvailabilitiesV1> SolveZoUnvailabilities { get; set; }
    }
}
