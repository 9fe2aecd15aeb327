/*
 * A single profile post together with its loaded comment batch.
 */
namespace Loop.Core.Social.Dto
{
    public class ProfilePostDetailsDto
    {
        public ProfilePostCommentCollectionDto ProfilePostCommentCollectionDto { get; set; }
        public ProfilePostDto ProfilePostDto { get; set; }
    }
}
