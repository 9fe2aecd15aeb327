/*
 * Basic page details attached to page posts: ID, name, image and whether the viewer owns the page.
 */
namespace Loop.Core.Social.Dto
{
    public class UserPageDetailsDto
    {
        public int PageId { get; set; }
        public string ImageUrl { get; set; }
        public string PageName { get; set; }
        public bool IsMyPage { get; set; }
    }
}
