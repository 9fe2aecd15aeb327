using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Wrapper whose only member is the list under "personWorkContracts". A missing property or
    /// JSON null leaves the list null rather than empty, so callers must check before iterating.
    /// </summary>
    public class SolveZoPersonWorkContractsODataWorkContractsV1
    {

        /// <summary>
        /// Initializes a new instance of the
        /// SolveZoPersonWorkContractsODataWorkContractsV1 class.
        /// </summary>
        public SolveZoPersonWorkContractsODataWorkContractsV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// SolveZoPersonWorkContractsODataWorkContractsV1 class.
        /// </summary>
        public SolveZoPersonWorkContractsODataWorkContractsV1(System.Collections.Generic.IList<SolveZoPersonWorkContractsODataV1> personWorkContracts = default(System.Collections.Generic.IList<SolveZoPersonWorkContractsODataV1>))
        {
            // The list reference is stored as passed, so a caller who keeps it and changes it
            // later changes this object too.
            PersonWorkContracts = personWorkContracts;
        }

        [JsonProperty(PropertyName = "personWorkContracts")]
        public System.Collections.Generic.IList<SolveZoPersonWorkContractsODataV1> PersonWorkContracts { get; set; }

    }
}
