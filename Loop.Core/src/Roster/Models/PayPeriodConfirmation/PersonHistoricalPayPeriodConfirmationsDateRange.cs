/*
 * Pairs a ValidFrom and ValidTo date, each mapped by Newtonsoft.Json to a JSON property of the
 * same name.
 */
using System;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Models.PayPeriodConfirmation
{
    public class PersonHistoricalPayPeriodConfirmationsDateRange
    {
        [JsonProperty("ValidFrom")]
        public DateTime ValidFrom { get; set; }

        [JsonProperty("ValidTo")]
        public DateTime ValidTo { get; set; }
    }
}
