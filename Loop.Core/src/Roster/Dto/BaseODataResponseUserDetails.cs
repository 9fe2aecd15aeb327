/*
 * Pairs a UserDetails result with its metadata under the JSON keys "metadata" and "result".
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class BaseODataResponseUserDetails
    {
        public BaseODataResponseUserDetails()
        {
        }


        /// <summary>
        /// Omitted arguments stay null.
        /// </summary>
        public BaseODataResponseUserDetails(object metadata = null, UserDetails result = null)
        {
            Metadata = metadata;
            Result = result;
        }



        [JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }


        [JsonProperty(PropertyName = "result")]
        public UserDetails Result { get; set; }
    }
}
