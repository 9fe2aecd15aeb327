/*
 * Wraps a list of NonEffectiveNoteV1 items under the singular JSON name "nonEffectiveNote".
 * Callers should test for null, since an absent member leaves the list unset.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoNonEffectiveNoteV1
    {
        public SolveZoNonEffectiveNoteV1() { }

        public SolveZoNonEffectiveNoteV1(IList<NonEffectiveNoteV1> nonEffectiveNote = null)
        {
            this.NonEffectiveNote = nonEffectiveNote;
        }

        [JsonProperty(PropertyName = "nonEffectiveNote")]
        public IList<NonEffectiveNoteV1> NonEffectiveNote {get;set;}
    }
}
