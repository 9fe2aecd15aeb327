using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using Newtonsoft.Json;
using Loop.Core.Roster.Dto;



namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Wrapper for "solveZoAllowance", the allowance rates that a timesheet allows.
    /// </summary>
    public class Allowances
    {

        
        
        /// <summary>
        /// Initializes a new instance of the Allowances class.
        /// </summary>
        public Allowances()
        {}

        /// <summary>
        /// Initializes a new instance of the Allowances class.
        /// </summary>
        /// <param name="solveZoAllowance">The list of allowance rates the
        /// Timesheet allows.</param>

        public Allowances(IList<SolveZoAllowance> solveZoAllowance = default(IList<SolveZoAllowance>))
        {
            // Keeps the given list reference. It is null when the key is absent.
            SolveZoAllowance = solveZoAllowance;
        }

        /// <summary>
        /// The list of allowance rates the Timesheet allows.
        /// </summary>
        [JsonProperty(PropertyName = "solveZoAllowance")]
        public IList<SolveZoAllowance> SolveZoAllowance
        {
            get;
            set;
        }

    }
}
