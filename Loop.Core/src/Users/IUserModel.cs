/*
 * Extends the global-search profile item into a user model that carries display state, selection
 * and access flags.
 */
using Loop.Core.Common.Enums;
using Loop.Core.Common.Search;

namespace Loop.Core.Users
{
    public interface IUserModel : IGlobalSearchProfileItem
    {
        bool HasAvatar { get; }
        bool IsSelected { get; set; }
        bool IsModerator { get; set; }
        int SingleCustomerId { get; set; }
        bool CanAccessAdminPanel { get; }
        MainMenuItemType MainMenuItemType { get; set; }
    }
}
