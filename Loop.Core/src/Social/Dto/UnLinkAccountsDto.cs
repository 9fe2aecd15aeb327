/*
 * Request to unlink accounts, carrying a customer code and the other account's username and
 * password.
 */
namespace Loop.Core.Social.Dto
{
    public class UnLinkAccountsDto
    {
        public string CustomerCode { get; set; }
        public string HealthRosterUsername { get; set; }
        public string HealthRosterPassword { get; set; }
    }
}
