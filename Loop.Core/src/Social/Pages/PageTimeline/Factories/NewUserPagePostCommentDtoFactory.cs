/*
 * Maps the comment text and image list directly onto a new comment DTO, with no validation or
 * copying.
 */
using Loop.Core.Social.Dto;
using System.Collections.Generic;

namespace Loop.Core.Social.Pages.PageTimeline.Factories
{
    public class NewUserPagePostCommentDtoFactory : INewUserPagePostCommentDtoFactory
    {
        public NewUserPagePostCommentDto CreateItem(string commentBody, IEnumerable<PostImage> images) => new NewUserPagePostCommentDto
        {
            BodyText = commentBody,
            Images = images
        };
    }
}
