/*
 * Pairs a duty object with the people assigned to it, each read from its own JSON key. Either may
 * be null when its key is missing, so callers should check both before use; the constructors only
 * set these two references.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoOtherStaff
    {
        [JsonProperty(PropertyName = "otherStaffDuty")]
        public OtherAssignedStaffOtherStaffDuty OtherStaffDuty { get; set; }

        [JsonProperty(PropertyName = "assignedPeople")]
        public AssignedPeople AssignedPeople { get; set; }

        public SolveZoOtherStaff()
        {
        }

        public SolveZoOtherStaff(OtherAssignedStaffOtherStaffDuty otherStaffDuty = default(OtherAssignedStaffOtherStaffDuty), AssignedPeople assignedPeople = default(AssignedPeople))
        {
            this.OtherStaffDuty = otherStaffDuty;
            this.AssignedPeople = assignedPeople;
        }
    }
}
