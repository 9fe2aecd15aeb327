/*
 * Wraps a CustomerResultResponseLoopBankDuties under the JSON key "responseObject"; it adds no
 * checks, so whatever the reply holds there, including null, is stored as it is.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
        #pragma warning disable 1591

        public partial class HealthRosterVacantBankDutiesPartOfBlockODataResponseResponse
        {
                public HealthRosterVacantBankDutiesPartOfBlockODataResponseResponse()
                {
                }
                /// <summary>
                /// Omitting the argument stores null in ResponseObject.
                /// </summary>
                public HealthRosterVacantBankDutiesPartOfBlockODataResponseResponse(CustomerResultResponseLoopBankDuties responseObject = default(CustomerResultResponseLoopBankDuties))
                {
                        this.ResponseObject = responseObject;
                }
                [JsonProperty(PropertyName = "responseObject")]
                public CustomerResultResponseLoopBankDuties ResponseObject {get;set;}
        }
}
