using Loop.Core.Common.Search;

namespace Loop.Core.Social.Dto
{
    /// <summary>
    /// A page as listed to the user; it shows like a page search result.
    /// </summary>
    public interface IUserPageSummary : IGlobalSearchPageItem
    {
    }
}
