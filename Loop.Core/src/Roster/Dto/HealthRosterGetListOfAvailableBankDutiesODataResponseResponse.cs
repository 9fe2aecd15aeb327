using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{

    /// <summary>
    /// HealthRosterGetListOfAvailableBankDutiesODataResponseResponse 
    /// </summary>
    public class HealthRosterGetListOfAvailableBankDutiesODataResponseResponse
    {
        /// <summary>
        /// Parameterless constructor for HealthRosterGetListOfAvailableBankDutiesODataResponseResponse
        /// </summary>
        public HealthRosterGetListOfAvailableBankDutiesODataResponseResponse()
        {
        }

        /// <summary>
        /// Constructor for HealthRosterGetListOfAvailableBankDutiesODataResponseResponse
        /// </summary>
        /// <param name="responseObject">responseObject</param>
        public HealthRosterGetListOfAvailableBankDutiesODataResponseResponse(CustomerResultResponseLoopBankDuties responseObject = default)
        {
            // Wraps the available bank duties result under "responseObject"; it stays null when no
            // argument is given or the key is absent.
            this.ResponseObject = responseObject;
        }

        /// <summary>
        /// Json wrapper for ResponseObject
        /// </summary>
        [JsonProperty(PropertyName = "responseObject")]
        public CustomerResultResponseLoopBankDuties ResponseObject { get; set; }
    }
}
