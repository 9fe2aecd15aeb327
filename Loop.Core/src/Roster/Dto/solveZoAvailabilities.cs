#pragma warning disable 618,612

namespace Loop.Core.Roster.Dto
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// List of available shift times for a given period.
    /// </summary>
    public partial class SolveZoAvailabilities
    {
        /// <summary>
        /// Initializes a new instance of the SolveZoAvailabilities class.
        /// </summary>
        public SolveZoAvailabilities()
        {
            // With no arguments the list is null, not empty, so callers need a null check before
            // iterating.
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the SolveZoAvailabilities class.
        /// </summary>
        public SolveZoAvailabilities(IList<SolveZoAvailabilitiesOData> solveZoAvailabilitiesOData = default(IList<SolveZoAvailabilitiesOData>))
        {
            // The caller's list is stored by reference, not copied.
            SolveZoAvailabilitiesOData = solveZoAvailabilitiesOData;
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// This JSON key wraps the availability entries; renaming it would break deserialisation.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "solveZoAvailabilitiesOData")]
        public IList<SolveZoAvailabilitiesOData> SolveZoAvailabilitiesOData { get; set; }
    }
}
#pragma warning restore 618,612
