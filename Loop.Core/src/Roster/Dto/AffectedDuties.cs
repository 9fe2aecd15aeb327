using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using Newtonsoft.Json;
using Loop.Core.Roster.Dto;



namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Wrapper around "solveZoDutyAssignmentsOData", the duties that a standard duty code would be
    /// applied to if the person is available.
    /// </summary>
    public class AffectedDuties
    {

        
        
        /// <summary>
        /// Initializes a new instance of the AffectedDuties class.
        /// </summary>
        public AffectedDuties()
        {}

        /// <summary>
        /// Initializes a new instance of the AffectedDuties class.
        /// </summary>
        /// <param name="solveZoDutyAssignmentsOData">The list of duties that a
        /// StandardDutyCode will be applied to, if the person is
        /// available.</param>

        public AffectedDuties(IList<SolveZoDutyAssignmentsOData> solveZoDutyAssignmentsOData = default(IList<SolveZoDutyAssignmentsOData>))
        {
            // The list reference is kept as given. If the JSON key is missing, the property is
            // null rather than an empty list.
            SolveZoDutyAssignmentsOData = solveZoDutyAssignmentsOData;
        }

        /// <summary>
        /// The list of duties that a StandardDutyCode will be applied to, if
        /// the person is available.
        /// </summary>
        [JsonProperty(PropertyName = "solveZoDutyAssignmentsOData")]
        public IList<SolveZoDutyAssignmentsOData> SolveZoDutyAssignmentsOData
        {
            get;
            set;
        }

    }
}
