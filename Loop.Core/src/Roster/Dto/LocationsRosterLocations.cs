using Microsoft.Rest;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
        #pragma warning disable 1591

        public partial class LocationsRosterLocations
        {
                public LocationsRosterLocations()
                {
                }
                /// <summary>
                /// The single roster location defaults to null. The wrapper mirrors the service's
                /// nested object.
                /// </summary>
                public LocationsRosterLocations(SolveZoRosterLocationV1 solveZoRosterLocation = default(SolveZoRosterLocationV1))
                {
                        this.SolveZoRosterLocation = solveZoRosterLocation;
                }
                /// <summary>
                /// The key "solveZoRosterLocation" maps to a V1 type even though this class name has
                /// no V1 suffix.
                /// </summary>
                [JsonProperty(PropertyName = "solveZoRosterLocation")]
                public SolveZoRosterLocationV1 SolveZoRosterLocation {get;set;}
        }
}
