/*
 * Builds link and unlink request DTOs from the same customer code, user name and password.
 */
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.LinkAccounts
{
    public interface ILinkAccountsDtoFactory
    {
        LinkAccountsDto CreateItem(string customerCode, string userName, string password);
        UnLinkAccountsDto CreateUnLinkItem(string customerCode, string userName, string password);
    }
}
