/*
 * Plain data holder for a web page's title, address, description and image address.
 */
namespace Loop.Core.Premium.Dto.OpenGraph
{
    public class UrlMetadata
    {
        public string Title { get; set; }

        public string Url { get; set; }

        public string Description { get; set; }

        public string ImageUrl { get; set; }
    }
}
