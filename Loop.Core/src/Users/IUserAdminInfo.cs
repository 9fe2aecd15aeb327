/*
 * Describes a user's admin-facing details: id, name, moderator flag, a single customer id, main
 * menu item type and a read-only admin panel access flag.
 */
using Loop.Core.Common.Enums;

namespace Loop.Core.Users
{
    public interface IUserAdminInfo
    {
        int Id { get; set; }
        string Name { get; set; }
        bool IsModerator { get; set; }
        int SingleCustomerId { get; set; }
        bool CanAccessAdminPanel { get; }
        MainMenuItemType MainMenuItemType { get; set; }
    }
}
