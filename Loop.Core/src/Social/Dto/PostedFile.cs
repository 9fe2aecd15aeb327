/*
 * Listing entry for a posted file, with poster, posted time as text and URL.
 */
namespace Loop.Core.Social.Dto
{
    public class PostedFile
    {
        public string FileName { get; set; }
        public string PostedBy { get; set; }
        public string PostedOn { get; set; }
        public string Url { get; set; }
    }
}
