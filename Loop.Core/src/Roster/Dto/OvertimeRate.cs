/*
 * Pairs an integer Id with a Title; with no JsonProperty attributes, JSON keys follow the property
 * names.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Loop.Core.Roster.Dto
{ 
    public class OvertimeRate
    { 
        public int Id { get; set; }
        public string Title { get; set; }
    }
}
