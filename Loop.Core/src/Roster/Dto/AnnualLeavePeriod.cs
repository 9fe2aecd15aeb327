using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using Newtonsoft.Json;
using Loop.Core.Roster.Dto;



namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Wrapper for "solveZoAnnualLeavePeriod". Its own comments call this the resource allocation
    /// result set.
    /// </summary>
    public class AnnualLeavePeriod
    {

        
        
        /// <summary>
        /// Initializes a new instance of the AnnualLeavePeriod class.
        /// </summary>
        public AnnualLeavePeriod()
        {}

        /// <summary>
        /// Initializes a new instance of the AnnualLeavePeriod class.
        /// </summary>
        /// <param name="solveZoAnnualLeavePeriod">The resource allocation result
        /// set.</param>

        public AnnualLeavePeriod(IList<SolveZoAnnualLeavePeriod> solveZoAnnualLeavePeriod = default(IList<SolveZoAnnualLeavePeriod>))
        {
            // The list is kept as given and is null by default.
            SolveZoAnnualLeavePeriod = solveZoAnnualLeavePeriod;
        }

        /// <summary>
        /// The resource allocation result set.
        /// </summary>
        [JsonProperty(PropertyName = "solveZoAnnualLeavePeriod")]
        public IList<SolveZoAnnualLeavePeriod> SolveZoAnnualLeavePeriod
        {
            get;
            set;
        }

    }
}
