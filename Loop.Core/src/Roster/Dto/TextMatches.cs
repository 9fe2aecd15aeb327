/*
 * Groups TextMatch items in a list together with an "and" flag.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto

{
    public class TextMatches
    {
        public TextMatches()
        {
        }

        public TextMatches(bool? and = default, IList<TextMatch> matches = default)
        {
            And = and;
            Matches = matches;
        }

        /// <summary>
        /// Nullable, so leaving the flag unset writes "and": null rather than false. How the flag
        /// is applied is left to the code that reads it.
        /// </summary>
        [JsonProperty(PropertyName = "and")]
        public bool? And { get; set; }

        [JsonProperty(PropertyName = "matches")]
        public IList<TextMatch> Matches { get; set; }
    }
}
