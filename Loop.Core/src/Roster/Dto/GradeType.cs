using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// GradeType 
    /// </summary>
    public class GradeType
    {
        /// <summary>
        /// Parameterless constructor for GradeType
        /// </summary>
        public GradeType()
        {
        }

        /// <summary>
        /// Constructor for GradeType
        /// </summary>
        /// <param name="solveZoGradeType">The GradeTypes available in the response</param>
        public GradeType(System.Collections.Generic.IList<SolveZoGradeType> solveZoGradeType = default)
        {
            // Unlike GradeTypes, this uses the "solveZoGradeType" key and the SolveZoGradeType
            // element type, so the two are not interchangeable.
            this.SolveZoGradeType = solveZoGradeType;
        }

        /// <summary>
        /// Json wrapper for SolveZoGradeType
        /// </summary>
        [JsonProperty(PropertyName = "solveZoGradeType")]
        public System.Collections.Generic.IList<SolveZoGradeType> SolveZoGradeType { get; set; }
    }
}
