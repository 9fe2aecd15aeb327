// ReSharper disable CommentTypo

namespace Loop.Core.Common.Enums
{

    /// <summary>
    /// The numbers may be stored or sent, so keep existing values fixed. NotSet is the default.
    /// </summary>
    public enum MainMenuItemType
    {
        /// <summary>
        /// Shows section heading
        /// </summary>
        SectionHeading = 0,
        /// <summary>
        /// Shows section heading which opens a dialog right away to notify the user
        /// of loop update
        /// </summary>
        UpdateInfo = 1,
        /// <summary>
        /// Shows GoToWebsite item
        /// </summary>
        GoToMoodle = 2,
        /// <summary>
        /// Shows ViewConnections item
        /// </summary>
        Connected = 3,
        /// <summary>
        /// Shows ViewBlockedConnections item
        /// </summary>
        Blocked = 4,
        /// <summary>
        /// Shows ViewPendingConnections item
        /// </summary>
        PendingAcceptance = 5,
        /// <summary>
        /// Shows CreateGroup item
        /// </summary>
        CreateGroup = 6,
        /// <summary>
        /// Shows specialized group item, behavior of rendered item depends of additional parameters
        /// </summary>
        Group = 7,
        /// <summary>
        /// Shows Settings item
        /// </summary>
        Settings = 8,
        /// <summary>
        /// Shows Policies item
        /// </summary>
        Policies = 9,
        /// <summary>
        /// Shows LogOut item
        /// </summary>
        Logout = 10,
        /// <summary>
        /// Each of these shows its own menu item.
        /// </summary>
        ViewGroups = 11,
        Pages = 12,
        CareerZone = 13,
        SupportHub = 14,
        CustomLink = 15,
        Reporting = 16,
        Requests = 17,
        SingleCustomerAdmin = 18,
        MultipleCustomerAdmin = 19, // a.k.a. Loop Admin
        UsefulLink = 20,
        /// <summary>
        /// Default value
        /// </summary>
        NotSet = 21,
    }
}
