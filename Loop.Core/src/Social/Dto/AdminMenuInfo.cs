/*
 * Holds whether the admin panel is accessible, a main menu item type, and a single customer id.
 */
using Loop.Core.Common.Enums;

namespace Loop.Core.Social.Dto
{
    public class AdminMenuInfo
    {
        public bool CanAccessAdminPanel { get; set; }

        public MainMenuItemType Type { get; set; }

        public int SingleCustomerId { get; set; }
    }
}
