/*
 * Describes one temp staff availability entry: an EntityReference, a numeric id, and a detail
 * record that can arrive under either of two JSON keys.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class LoopTempStaffAvailability
    {
        public LoopTempStaffAvailability()
        {
        }

        /// <summary>
        /// Assignment order matters here. If both detail arguments are given,
        /// loopTempStaffAvailabilityDetail wins, because the alias setter runs second and only
        /// fills a null detail.
        /// </summary>
        public LoopTempStaffAvailability(
            EntityReference tempStaffAvailability = null,
            int tempStaffAvailabilityId = 0,
            LoopTempStaffAvailabilityDetail loopTempStaffAvailabilityDetail = null,
            LoopTempStaffAvailabilityDetail tempStaffAvailabilityDetail = null)
        {
            TempStaffAvailability = tempStaffAvailability;
            TempStaffAvailabilityId = tempStaffAvailabilityId;
            LoopTempStaffAvailabilityDetail = loopTempStaffAvailabilityDetail;
            TempStaffAvailabilityDetail = tempStaffAvailabilityDetail;
        }

        [JsonProperty(PropertyName = "tempStaffAvailability")]
        public EntityReference TempStaffAvailability { get; set; }

        /// <summary>
        /// Non-nullable, so an entry without this key keeps the id 0.
        /// </summary>
        [JsonProperty(PropertyName = "tempStaffAvailabilityId")]
        public int TempStaffAvailabilityId { get; set; }

        [JsonProperty(PropertyName = "loopTempStaffAvailabilityDetail")]
        public LoopTempStaffAvailabilityDetail LoopTempStaffAvailabilityDetail { get; set; }

        /// <summary>
        /// Write-only, so Json.NET reads this key but never writes it. Once a detail is set, later
        /// values are ignored.
        /// </summary>
        [JsonProperty(PropertyName = "tempStaffAvailabilityDetail")]
        public LoopTempStaffAvailabilityDetail TempStaffAvailabilityDetail {
            set
            {
                if (value != null && LoopTempStaffAvailabilityDetail == null)
                    LoopTempStaffAvailabilityDetail = value;
            }
        }
    }
}
