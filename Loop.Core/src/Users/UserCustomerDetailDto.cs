/*
 * One customer the user belongs to, with the user's roles there; UserContext saves lists of these,
 * filling only code and name when building them from organisation strings.
 */
namespace Loop.Core.Users
{
    public class UserCustomerDetailDto
    {
        public int UserId { get; set; }
        public int CustomerId { get; set; }
        public string CustomerName { get; set; }
        public string CustomerCode { get; set; }
        public bool IsAbuseReportTeamMember { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsPremiumAdmin { get; set; }
        public bool IsOrganisationPageAdmin { get; set; }
    }
}
