/*
 * Settings of one page: its ID, name and image URL.
 */
namespace Loop.Core.Social.Dto
{
    public class PageSettings
    {
        public int PageId { get; set; }
        public string PageName { get; set; }
        public string ImageUrl { get; set; }
    }
}
