/*
 * Carries one allowance entry, with duration and rate as text and a nullable unit count, mapped to
 * camelCase JSON keys.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoAllowance
    {
        public SolveZoAllowance()
        {
        }

        public SolveZoAllowance(
            string duration = null,
            string rate = null,
            int? units = null)
        {
            Duration = duration;
            Rate = rate;
            Units = units;
        }

        [JsonProperty(PropertyName = "duration")]
        public string Duration { get; set; }

        [JsonProperty(PropertyName = "rate")]
        public string Rate { get; set; }

        /// <summary>
        /// Null means no unit count was supplied, which differs from zero.
        /// </summary>
        [JsonProperty(PropertyName = "units")]
        public int? Units { get; set; }
    }
}
