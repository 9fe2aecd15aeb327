/*
 * A titled link with an identifier and display colour.
 */
namespace Loop.Core.Social.Dto
{
    public class UsefulLinkDto
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        public UsefulLinkColor Color { get; set; }
    }
}
