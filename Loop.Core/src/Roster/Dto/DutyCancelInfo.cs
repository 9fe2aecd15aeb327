using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Cancellation record with every field as a string, including the date and the lead time,
    /// which are not parsed here.
    /// </summary>
    public class DutyCancelInfo
    {
        /// <summary>
        /// Parameterless constructor; if the duty was not cancelled the server may omit the fields
        /// and they stay null.
        /// </summary>
        public DutyCancelInfo()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="DutyCancelInfo" /> class.
        /// </summary>
        /// <param name="cancelledOn">
        ///     cancelledOn (optional)
        /// </param>
        /// <param name="cancelledLeadTime">
        ///     cancelledLeadTime (optional)
        /// </param>
        /// <param name="dutyCancelReasonName">
        ///     dutyCancelReasonName (optional)
        /// </param>
        public DutyCancelInfo(string cancelledOn = default, string cancelledLeadTime = default,
            string dutyCancelReasonName = default)
        {
            // CancelledOn and CancelledLeadTime keep the server's text unchanged, so any unit or
            // format comes from the server.
            CancelledOn = cancelledOn;
            CancelledLeadTime = cancelledLeadTime;
            DutyCancelReasonName = dutyCancelReasonName;
        }

        /// <summary>
        ///     Gets or Sets CancelledOn
        /// </summary>
        [JsonProperty(PropertyName = "cancelledOn")]
        public string CancelledOn { get; set; }

        /// <summary>
        ///     Gets or Sets CancelledLeadTime
        /// </summary>
        [JsonProperty(PropertyName = "cancelledLeadTime")]
        public string CancelledLeadTime { get; set; }

        /// <summary>
        ///     Gets or Sets DutyCancelReasonName
        /// </summary>
        [JsonProperty(PropertyName = "dutyCancelReasonName")]
        public string DutyCancelReasonName { get; set; }
    }
}
