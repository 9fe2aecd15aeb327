/*
 * Extends the global search group item with membership status, admin and password fields, customer
 * names and display flags for a group summary. It also adds an Equals overload that compares
 * against an ApiGroup.
 */
using System.Collections.Generic;
using Loop.Core.Common.Enums;
using Loop.Core.Common.Search;

namespace Loop.Core.Social.Dto
{
    public interface IGroupSummaryModel : IGlobalSearchGroupItem, IGlobalSearchItem
    {
        GroupMembershipStatus Status { get; set; }
        bool Admin { get; set; }
        string Password { get; set; }
        IEnumerable<string> CustomerNames { get; set; }
        bool IsFirst { get; set; }
        bool Equals(ApiGroup other);
        bool HasDeprecatedImageSize { get; set; }
        bool IsDescriptionVisible { get; set; }
        string Description { get; set; }
        bool IsMyGroup { get; set; }
    }
}
