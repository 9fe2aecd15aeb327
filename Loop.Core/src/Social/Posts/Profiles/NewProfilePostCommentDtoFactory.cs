/*
 * Builds the DTO for a new profile post comment, copying the body text and the image sequence as
 * given, including a null sequence.
 */
using System.Collections.Generic;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Posts.Profiles
{
    public class NewProfilePostCommentDtoFactory : INewProfilePostCommentDtoFactory
    {
        public NewProfilePostCommentDto CreateItem(string commentBody, IEnumerable<PostImage>? images)
        {
            return new NewProfilePostCommentDto
            {
                BodyText = commentBody,
                Images = images
            };
        }
    }
}
