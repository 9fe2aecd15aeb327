using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{

    /// <summary>
    /// HealthRosterNonEffectiveDetailsODataResponseResponse 
    /// </summary>
    public class HealthRosterNonEffectiveDetailsODataResponseResponse
    {
        /// <summary>
        /// Parameterless constructor for HealthRosterNonEffectiveDetailsODataResponseResponse
        /// </summary>
        public HealthRosterNonEffectiveDetailsODataResponseResponse()
        {
        }

        /// <summary>
        /// Constructor for HealthRosterNonEffectiveDetailsODataResponseResponse
        /// </summary>
        /// <param name="responseObject">responseObject</param>
        public HealthRosterNonEffectiveDetailsODataResponseResponse(CustomerResultResponseNonEffectiveDetails responseObject = default)
        {
            // Wraps the non-effective details result under "responseObject"; it stays null when no
            // argument is given or the key is absent.
            this.ResponseObject = responseObject;
        }

        /// <summary>
        /// Json wrapper for ResponseObject
        /// </summary>
        [JsonProperty(PropertyName = "responseObject")]
        public CustomerResultResponseNonEffectiveDetails ResponseObject { get; set; }
    }
}
