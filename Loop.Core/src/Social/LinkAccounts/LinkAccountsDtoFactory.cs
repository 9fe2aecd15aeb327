/*
 * Copies a customer code, user name and password into the request DTOs used for linking and
 * unlinking accounts.
 */
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.LinkAccounts
{
    public class LinkAccountsDtoFactory : ILinkAccountsDtoFactory
    {
        public LinkAccountsDto CreateItem(string customerCode, string userName, string password)
        {
            return new LinkAccountsDto
            {
                CustomerCode = customerCode,
                AccountUsername = userName,
                AccountPassword = password
            };
        }
        /// <summary>
        /// Takes the same inputs as CreateItem, but the unlink DTO stores the credentials in its
        /// HealthRosterUsername and HealthRosterPassword properties.
        /// </summary>
        public UnLinkAccountsDto CreateUnLinkItem(string customerCode, string userName, string password)
        {
            return new UnLinkAccountsDto
            {
                CustomerCode = customerCode,
                HealthRosterUsername = userName,
                HealthRosterPassword = password
            };
        }
    }
}
