/*
 * Holds the descriptive data for one group on a timeline, plus the viewing member's own name, id
 * and image, as a flat set of settable properties that TimelineInfoAndPostsModel carries as
 * GroupInfo.
 */
using Loop.Core.Common.Enums;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Social.Timeline.Models
{
    /// <summary>
    /// Though it derives from ObservableObject, every property here is a plain auto-property, so
    /// assigning one raises no change notification.
    /// </summary>
    public class GroupInfoModel : ObservableObject
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string ImageUrl { get; set; }
        public bool HasImage { get; set; }
        public bool Admin { get; set; }
        public bool Private { get; set; }
        public bool IsFirst { get; set; }
        public bool IsMyGroup { get; set; }
        public string Password { get; set; }
        public int Members { get; set; }
        public GroupMembershipStatus Status { get; set; }
        public bool HasDeprecatedImageSize { get; set; }
        public bool IsDescriptionVisible { get; set; }
        public string Description { get; set; }
        public System.Collections.Generic.IEnumerable<string> Trusts { get; set; }
        public bool CurrentMemberHasImage { get; set; }
        public string CurrentMemberImageUrl { get; set; }
        public string ViewerName { get; set; }
        public int ViewerId { get; set; }
    }
}
