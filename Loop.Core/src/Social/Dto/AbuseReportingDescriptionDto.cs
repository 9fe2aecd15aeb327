/*
 * Carries a piece of content together with the id of its author.
 */
namespace Loop.Core.Social.Dto
{
    public class AbuseReportingDescriptionDto
    {
        public string Content { get; set; }
        public int AuthorId { get; set; }
    }
}
