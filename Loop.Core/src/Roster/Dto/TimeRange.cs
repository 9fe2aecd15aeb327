/*
 * Optional from/to pair of DateTime values, either of which may be null.
 */
using System;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto

{
    public class TimeRange
    {
        public TimeRange()
        {
        }

        public TimeRange(DateTime? fromProperty = default, DateTime? to = default)
        {
            FromProperty = fromProperty;
            To = to;
        }

        /// <summary>
        /// The attribute maps this property to the "from" key. Nothing checks that from comes
        /// before to.
        /// </summary>
        [JsonProperty(PropertyName = "from")]
        public DateTime? FromProperty { get; set; }

        [JsonProperty(PropertyName = "to")]
        public DateTime? To { get; set; }
    }
}
