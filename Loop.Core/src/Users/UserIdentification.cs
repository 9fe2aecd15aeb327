/*
 * Carries the user's identification as fetched by UserIdentificationService.
 * UserContext.AcceptIdentificationAsync copies every scalar field except IsDeleted into settings
 * and saves UserCustomerDetails through customer storage.
 */
using System.Collections.Generic;

namespace Loop.Core.Users
{
    public class UserIdentification
    {
        public string DisplayName { get; set; }
        public int UserId { get; set; }
        public string Email { get; set; }
        public bool AccessAllowed { get; set; }
        public bool TsAndCsAccepted { get; set; }
        public bool Blocked { get; set; }
        public bool NeedsPasswordReset { get; set; }
        public bool TaskBoardsEnabled { get; set; }
        public bool PagesEnabled { get; set; }
        public bool SupportHubEnabled { get; set; }
        public bool CareerZoneEnabled { get; set; }
        public bool AnonymousReportingEnabled { get; set; }
        public string ProfileImageUrl { get; set; }
        public string PrimaryCustomerCode { get; set; }
        public bool IsAccountVerified { get; set; }
        /// <summary>
        /// A null list leaves the stored customers and IsSingleTrust unchanged, while an empty list
        /// is saved and sets IsSingleTrust to true.
        /// </summary>
        public IList<UserCustomerDetailDto> UserCustomerDetails { get; set; }
        /// <summary>
        /// UserContext does not store this flag; only UserIdentificationService.Identify reads it,
        /// into its status result.
        /// </summary>
        public bool IsDeleted { get; set; }
    }
}
