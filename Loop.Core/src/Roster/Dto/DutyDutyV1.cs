using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Top-level record of one duty: its details, its filter ids and a fulfillment type string.
    /// </summary>
    public class DutyDutyV1
    {
        /// <summary>
        /// Parameterless constructor used by the JSON deserializer.
        /// </summary>
        public DutyDutyV1()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="DutyDutyV1" /> class.
        /// </summary>
        /// <param name="dutyDetailsInfo">
        ///     dutyDetailsInfo (optional)
        /// </param>
        /// <param name="dutyFiltersIds">
        ///     dutyFiltersIds (optional)
        /// </param>
        /// <param name="fulfillmentType">
        ///     fulfillmentType (optional)
        /// </param>
        public DutyDutyV1(DutyDetailsInfoDutyDetailsInfoV1 dutyDetailsInfo = default,
            DutyFiltersIdsDutyFiltersIdsV1 dutyFiltersIds = default, string fulfillmentType = default)
        {
            DutyDetailsInfo = dutyDetailsInfo;
            DutyFiltersIds = dutyFiltersIds;
            // FulfillmentType is free text, so no fixed set of values is enforced here.
            FulfillmentType = fulfillmentType;
        }

        /// <summary>
        ///     Gets or Sets DutyDetailsInfo
        /// </summary>
        [JsonProperty(PropertyName = "dutyDetailsInfo")]
        public DutyDetailsInfoDutyDetailsInfoV1 DutyDetailsInfo { get; set; }

        /// <summary>
        ///     Gets or Sets DutyFiltersIds
        /// </summary>
        [JsonProperty(PropertyName = "dutyFiltersIds")]
        public DutyFiltersIdsDutyFiltersIdsV1 DutyFiltersIds { get; set; }

        /// <summary>
        ///     Gets or Sets FulfillmentType
        /// </summary>
        [JsonProperty(PropertyName = "fulfillmentType")]
        public string FulfillmentType { get; set; }
    }
}
