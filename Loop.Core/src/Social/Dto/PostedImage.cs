/*
 * Listing entry for a posted image, with poster, posted time as text and URL.
 */
namespace Loop.Core.Social.Dto
{
    public class PostedImage
    {
        public string Url { get; set; }
        public string FileName { get; set; }
        public string PostedBy { get; set; }
        public string PostedOn { get; set; }
    }
}
