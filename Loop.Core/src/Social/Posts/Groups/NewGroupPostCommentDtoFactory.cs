/*
 * Packs comment text and attached images into the dto that GroupPostProvider.PostComment sends.
 * Both values are stored as given, with no check for null or empty input.
 */
using System.Collections.Generic;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Posts.Groups
{
    public class NewGroupPostCommentDtoFactory : INewGroupPostCommentDtoFactory
    {
        public NewGroupPostCommentDto CreateItem(string commentBody, IEnumerable<PostImage> images)
        {
            var newCommentDto = new NewGroupPostCommentDto
            {
                BodyText = commentBody,
                Images = images,
            };

            return newCommentDto;
        }
    }
}
