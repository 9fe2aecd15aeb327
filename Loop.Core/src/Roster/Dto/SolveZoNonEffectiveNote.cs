/*
 * Wraps a list of NonEffectiveNote items under the JSON member "nonEffectiveNote", which must be
 * an array. An empty array gives an empty list, and a missing member leaves the property null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoNonEffectiveNote
    {
        public SolveZoNonEffectiveNote() { }

        public SolveZoNonEffectiveNote(IList<NonEffectiveNote> nonEffectiveNote = null)
        {
            this.NonEffectiveNote = nonEffectiveNote;
        }

        [JsonProperty(PropertyName = "nonEffectiveNote")]
        public IList<NonEffectiveNote> NonEffectiveNote {get;set;}
    }
}
