/*
 * A page search result with a follower count and a settable IsMyPage flag.
 */
namespace Loop.Core.Common.Search
{
    public interface IGlobalSearchPageItem : IGlobalSearchItem
    {
        bool IsMyPage { get; set; }
        int Followers { get; }
    }
}
