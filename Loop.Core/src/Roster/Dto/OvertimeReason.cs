/*
 * Pairs an integer Id with a Name, unlike the string Ids elsewhere; JSON keys follow the property
 * names.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Loop.Core.Roster.Dto
{ 
    public class OvertimeReason
    { 
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
