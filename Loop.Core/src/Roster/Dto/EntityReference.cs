/*
 * Wraps a string id that Newtonsoft.Json writes and reads under the name "id", with empty
 * subclasses that give each duty reference its own type.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class EntityReference
    {
        /// <summary>
        /// A call with no arguments binds to this constructor, because C# prefers the overload that
        /// needs no optional parameter.
        /// </summary>
        public EntityReference() { }
        public EntityReference(string id = null)
        {
            Id = id;
        }

        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }
}

namespace Loop.Core.Roster.Dto
{
    // The id-only references that duties carry; each is an EntityReference under its own name.
    public class DutyReference : EntityReference { }
    public class HoursAssignment : EntityReference { }
    public class GradeGradeV1 : EntityReference { }
    public class HoursAssignmentHoursAssignmentV1 : EntityReference { }
    public class LocationLocationV1 : EntityReference { }
    public class Entitlement : EntityReference { }
    public class EntitlementType : EntityReference { }
}
