/*
 * Minimal page identity for timeline headers: ID, name and image URL.
 */
namespace Loop.Core.Social.Dto
{

    public class UserPageTimelineSummary
    {
        public int PageId { get; set; }
        public string PageName { get; set; }
        public string ImageUrl { get; set; }
    }

}
