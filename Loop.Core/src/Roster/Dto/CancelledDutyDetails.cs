/*
 * Holds when a duty was cancelled, a lead time and a cancel reason name, each mapped to a
 * camel-case JSON key.
 */
namespace Loop.Core.Roster.Dto
{
    using System;
    using Newtonsoft.Json;

    public class CancelledDutyDetails
    {
        public CancelledDutyDetails()
        {
        }


        public CancelledDutyDetails(DateTime? cancelledOn = null, string cancelledLeadTime = null, string dutyCancelReasonName = null)
        {
            CancelledOn = cancelledOn;
            CancelledLeadTime = cancelledLeadTime;
            DutyCancelReasonName = dutyCancelReasonName;
        }



        /// <summary>
        /// Nullable, so a missing "cancelledOn" stays null rather than becoming DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "cancelledOn")]
        public DateTime? CancelledOn { get; set; }


        /// <summary>
        /// Kept as text, not as a TimeSpan, so any arithmetic on it needs a parse first.
        /// </summary>
        [JsonProperty(PropertyName = "cancelledLeadTime")]
        public string CancelledLeadTime { get; set; }


        [JsonProperty(PropertyName = "dutyCancelReasonName")]
        public string DutyCancelReasonName { get; set; }
    }
}
