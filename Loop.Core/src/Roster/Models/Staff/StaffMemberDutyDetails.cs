/*
 * Holds a duty's activity name and resource unit for a staff member.
 */
namespace Loop.Core.Roster.Models.Staff
{
    public class StaffMemberDutyDetails
    {
        public string ActivityName { get; set; }

        public string ResourceUnit { get; set; }
    }
}
