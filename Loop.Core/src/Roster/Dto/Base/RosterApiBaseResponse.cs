/*
 * Top of the roster API reply; GetActualResult reads only the first customer's result, returning
 * default(T) if any level is null or the customers list is empty.
 */
using System.Linq;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto.Base
{
    public class RosterApiBaseResponse<T>
    {
        [JsonProperty("responseObject")]
        public RosterApiBaseResponseObject<T> ResponseObject { get; set; }

        public T GetActualResult()
        {
            var response = this.ResponseObject?.Customers?.FirstOrDefault()?.Response;
            return response != null ? response.Result : default(T);
        }
    }
}
