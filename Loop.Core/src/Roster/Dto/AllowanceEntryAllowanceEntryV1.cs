using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Loop.Core.Roster.Dto;



namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// V1 allowance entry. It carries only rate, duration and units, and here duration is a string,
    /// not a number.
    /// </summary>
    public class AllowanceEntryAllowanceEntryV1
    {

        
        
        /// <summary>
        /// Initializes a new instance of the AllowanceEntryAllowanceEntryV1
        /// class.
        /// </summary>
        public AllowanceEntryAllowanceEntryV1()
        {}

        /// <summary>
        /// Initializes a new instance of the AllowanceEntryAllowanceEntryV1
        /// class.
        /// </summary>
        /// <param name="rate">The selected allowance rate.</param>
        /// <param name="duration">The duration to be allocated to the <code>
        /// workRate</code> in minutes. Can be zero</param>
        /// <param name="units">The number of units to be allocated to this
        /// allowance. Can be zero.</param>

        public AllowanceEntryAllowanceEntryV1(string rate = default(string), string duration = default(string), double? units = default(double?))
        {
            // The string duration is passed through unparsed. For example, "30" is sent as the
            // text "30", not the number 30.
            Rate = rate;
            Duration = duration;
            // Units is a nullable double. Zero is a valid value and is not the same as null.
            Units = units;
        }

        /// <summary>
        /// The selected allowance rate.
        /// </summary>
        [JsonProperty(PropertyName = "rate")]
        public string Rate { get; set; }

        /// <summary>
        /// The duration to be allocated to the &lt;code&gt;workRate&lt;/code&gt;
        /// in minutes. Can be zero
        /// </summary>
        [JsonProperty(PropertyName = "duration")]
        public string Duration { get; set; }

        /// <summary>
        /// The number of units to be allocated to this allowance. Can be zero.
        /// </summary>
        [JsonProperty(PropertyName = "units")]
        public double? Units { get; set; }

    }
}
