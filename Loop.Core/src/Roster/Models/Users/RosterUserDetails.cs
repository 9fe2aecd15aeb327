/*
 * Plain record of a roster user. It holds string ids, names, validity dates, a lock version and a
 * PrivateSectionModel. It also has two nullable flags, where null stays distinct from false.
 */
using Loop.Core.Roster.Models.Personal;
using System;

namespace Loop.Core.Roster.Models.Users
{
    public class RosterUserDetails
    {
        public string Id { get; set; }
        public string PersonId { get; set; }
        public string ExternalIdentity { get; set; }
        public string FirstName { get; set; }
        public string Surname { get; set; }
        public DateTime ValidFrom { get; set; }
        public DateTime ValidTo { get; set; }
        public string LockVersion { get; set; }
        public PrivateSectionModel PrivateSection { get; set; }
        public bool? IsPersonCloudStaffOptIn { get; set; }
        public bool? IsCloudStaffEligible { get; set; }
    }
}
