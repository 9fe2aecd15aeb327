/*
 * One text match that pairs a type with the text to match, both strings under "type" and "text".
 * Nothing here limits which type values are accepted.
 */
using System;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto

{
    public class TextMatch
    {
        public TextMatch()
        {
        }

        public TextMatch(string type = default, string text = default)
        {
            Type = type;
            Text = text;
        }

        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        [JsonProperty(PropertyName = "text")]
        public string Text { get; set; }
    }
}
