using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// GradeTypesGradeTypesV1 
    /// </summary>
    public class GradeTypesGradeTypesV1
    {
        /// <summary>
        /// Parameterless constructor for GradeTypesGradeTypesV1
        /// </summary>
        public GradeTypesGradeTypesV1()
        {
        }

        /// <summary>
        /// Constructor for GradeTypesGradeTypesV1
        /// </summary>
        /// <param name="solveZoTeamRosterFilter">The GradeTypes available in the response</param>
        public GradeTypesGradeTypesV1(System.Collections.Generic.IList<SolveZoTeamRosterFilterSolveZoTeamRosterFilterV1> solveZoTeamRosterFilter = default)
        {
            // This V1 form uses the V1 filter element type under the same key as GradeTypes, so
            // only the element fields tell the two apart.
            this.SolveZoTeamRosterFilter = solveZoTeamRosterFilter;
        }

        /// <summary>
        /// Json wrapper for SolveZoTeamRosterFilter
        /// </summary>
        [JsonProperty(PropertyName = "solveZoTeamRosterFilter")]
        public System.Collections.Generic.IList<SolveZoTeamRosterFilterSolveZoTeamRosterFilterV1> SolveZoTeamRosterFilter { get; set; }
    }
}
