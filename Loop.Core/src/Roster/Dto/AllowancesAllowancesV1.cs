using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using Newtonsoft.Json;
using Loop.Core.Roster.Dto;



namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// V1 form of Allowances. The key is the same, but the elements are
    /// SolveZoAllowanceSolveZoAllowanceV1, so it does not deserialize into the non-V1 list.
    /// </summary>
    public class AllowancesAllowancesV1
    {

        
        
        /// <summary>
        /// Initializes a new instance of the AllowancesAllowancesV1 class.
        /// </summary>
        public AllowancesAllowancesV1()
        {}

        /// <summary>
        /// Initializes a new instance of the AllowancesAllowancesV1 class.
        /// </summary>
        /// <param name="solveZoAllowance">The list of allowance rates the
        /// Timesheet allows.</param>

        public AllowancesAllowancesV1(IList<SolveZoAllowanceSolveZoAllowanceV1> solveZoAllowance = default(IList<SolveZoAllowanceSolveZoAllowanceV1>))
        {
            // The list is stored as given, with null by default.
            SolveZoAllowance = solveZoAllowance;
        }

        /// <summary>
        /// The list of allowance rates the Timesheet allows.
        /// </summary>
        [JsonProperty(PropertyName = "solveZoAllowance")]
        public IList<SolveZoAllowanceSolveZoAllowanceV1> SolveZoAllowance
        {
            get;
            set;
        }

    }
}
