using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Error 
    /// </summary>
    public class Error
    {
        /// <summary>
        /// Parameterless constructor for Error
        /// </summary>
        public Error()
        {
        }

        /// <summary>
        /// Constructor for Error
        /// </summary>
        /// <param name="message">The Error available in the response</param>
        public Error(string message = default)
        {
            // Message is passed through unchanged and may be null when the service omits it.
            this.Message = message;
        }

        /// <summary>
        /// Json wrapper for Message
        /// </summary>
        [JsonProperty(PropertyName = "message")]
        public string Message { get; set; }
    }
}
