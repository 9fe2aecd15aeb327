/*
 * Wraps one pay-flag data object under the "payFlagData" key. The object is null when the key is
 * absent or not supplied.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class DutyPayFlagDataDutyPayFlagDataV1
    {
        public DutyPayFlagDataDutyPayFlagDataV1() { }

        public DutyPayFlagDataDutyPayFlagDataV1(PayFlagDataPayFlagDataV1 payFlagData = null)
        {
            PayFlagData = payFlagData;
        }

        [JsonProperty(PropertyName = "payFlagData")]
        public PayFlagDataPayFlagDataV1 PayFlagData { get; set; }
    }
}
