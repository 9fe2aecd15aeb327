/*
 * Binds the "solveZoUnvailabilities" key to a list of
 * SolveZoAvailabilitiesODataSolveZoAvailabilitiesV1 records exposed as Unvailabilities.
 */
using System.Collections.Generic;
using Loop.Core.Roster.Dto;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto

{
    public class UnavailabilitiesResponse
    {
        [JsonProperty(PropertyName = "solveZoUnvailabilities")]
        public IList<SolveZoAvailabilitiesODataSolveZoAvailabilitiesV1> Unvailabilities { get; set; }
    }
}
