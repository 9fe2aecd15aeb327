/*
 * Holds a group's summary details, mirroring ApiGroup's properties, so it can serve as a group
 * summary model and a global search result. It adds a separate group-admin flag.
 */
using System;
using System.Collections.Generic;
using Loop.Core.Common;
using Loop.Core.Common.Enums;
using Loop.Core.Common.Search;
using Loop.Core.Utility;

namespace Loop.Core.Social.Dto
{
    /// <summary>
    /// Group details as returned with timelines and post details.
    /// </summary>
    [Preserve]
    public class GroupSummary : IGroupSummaryModel, IGlobalSearchGroupItem, IGlobalSearchItem
    {
        #region ApiGroup properties

        public int Id { get; set; }
        public string ImageUrl { get; set; }
        public string Name { get; set; }
        public GroupMembershipStatus Status { get; set; }
        /// <summary>
        /// Read-only and derived from Status, so setting Status is the only way to change it.
        /// </summary>
        public GroupMembershipStatus GroupMembershipStatus => Status;
        public bool Admin { get; set; }
        public int Members { get; set; }
        public bool Private { get; set; }
        public string Password { get; set; }
        public IEnumerable<string> CustomerNames { get; set; }

        public bool IsFirst { get; set; }

        /// <summary>
        /// Takes an ApiGroup, so it is not IEquatable of GroupSummary; a null other throws.
        /// </summary>
        public bool Equals(ApiGroup other)
        {
            // Matches an ApiGroup on Id alone, so the other fields may differ.
            return Id == other.Id;
        }

        public bool HasDeprecatedImageSize { get; set; }
        #endregion

        #region Custom code
        /// <summary>
        /// False for a null, empty or whitespace-only ImageUrl; for example "  " gives false.
        /// </summary>
        public bool HasImage => !String.IsNullOrWhiteSpace(ImageUrl);
        public bool IsDescriptionVisible { get; set; }
        public string Description { get; set; }
        public bool IsMyGroup { get; set; }
        /// <summary>
        /// Stored separately from Admin; neither is set from the other here.
        /// </summary>
        public bool IsGroupAdmin { get; set; }

        #endregion
    }
}
