/*
 * Holds a list of strings that binds by its lowercase name to a "responseObject" JSON key.
 */
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto.HealthRoster.OData
{
    public class ODataResponseObject
    {
        public List<string> responseObject { get; set; }
    }
}
