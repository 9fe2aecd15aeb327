/*
 * Extends the global search profile item with a title, a college account flag and blocking state.
 */
using Loop.Core.Common.Search;

namespace Loop.Core.Social.Dto.Interfaces
{
    public interface IApiProfilePreview : IGlobalSearchProfileItem
    {
        string Title { get; set; }
        bool CurrentUserIsBlocked { get; set; }
        string BlockMessage { get; set; }
        bool IsCollegeAccount { get; set; }
    }
}
