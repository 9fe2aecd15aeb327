/*
 * Group and notification records read from JSON. ApiGroup takes id, groupName and groupImageUrl
 * from those keys. It exposes Status a second time through GroupMembershipStatus, so the same
 * value serves both the group summary and the search-item interfaces. ApiNotification carries a
 * format string and its parameters, plus a target ID whose meaning depends on the notification
 * type.
 */
using System;
using System.Collections.Generic;
using Loop.Core.Common;
using Loop.Core.Common.Enums;
using Loop.Core.Common.Search;
using Loop.Core.Social.Dto.Enum;
using Loop.Core.Social.Notifications;
using Loop.Core.Utility;
using Newtonsoft.Json;

namespace Loop.Core.Social.Dto
{
    [Preserve(AllMembers = true)]
    public class ApiGroup : IGroupSummaryModel, IGlobalSearchGroupItem, IGlobalSearchItem, IEquatable<ApiGroup>
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("groupName")]
        public string Name { get; set; }

        [JsonProperty("groupImageUrl")]
        public string ImageUrl { get; set; }

        /// <summary>
        /// A null, empty or whitespace-only ImageUrl counts as no image.
        /// </summary>
        public bool HasImage => !String.IsNullOrWhiteSpace(ImageUrl);

        #region IGroupSummaryModel

        public GroupMembershipStatus Status { get; set; }

        /// <summary>
        /// A read-only view of Status, so setting Status changes both.
        /// </summary>
        public GroupMembershipStatus GroupMembershipStatus => Status;

        #endregion

        public OriginType OriginType { get; set; }

        public bool Admin { get; set; }

        public int Members { get; set; }

        public bool Private { get; set; }

        public string Password { get; set; }

        public IEnumerable<string> CustomerNames { get; set; }

        public bool IsCreator { get; set; }

        /// <summary>
        /// Marked for sqlite-net to skip, so it never becomes a table column.
        /// </summary>
        [SQLite.Ignore]
        public bool IsFirst { get; set; }

        #region Object members overrides

        /// <summary>
        /// Equality depends on Id alone; membership, name and image are ignored.
        /// </summary>
        public bool Equals(ApiGroup other)
        {
            return Id == other.Id;
        }

        public bool HasDeprecatedImageSize { get; set; }
        public bool IsDescriptionVisible { get; set; }
        public string Description { get; set; }
        public bool IsMyGroup { get; set; }

        #endregion
    }

    /// <summary>
    /// A plain notification record. Nothing in this class fills NotificationFormatted or Date from
    /// the other fields.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class ApiNotification
    {
        // Notification ID
        public int Id { get; set; }

        // NotificationType enumeration value
        public NotificationType NotificationType { get; set; }

        // Used by mobile clients to generate human readable notification texts.    
        public string MessageFormatString { get; set; }

        // Notifications load date
        public DateTime NotificationDateUtc { get; set; }

        public string[] FormatStringParams { get; set; }

        public string NotificationImageUrl { get; set; }

        // Depending on notification type, the corresponding target ID.
        // For example, in case of ApiNotification.NotificationType = Message,
        // the TargetId contains the message thread ID
        public int NotificationTargetId { get; set; }
        public string NotificationFormatted { get; set; }
        public string Date { get; set; }
    }
}
