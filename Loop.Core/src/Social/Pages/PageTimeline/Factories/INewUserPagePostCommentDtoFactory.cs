/*
 * Declares a contract that turns a comment's text and its attached post images into a
 * NewUserPagePostCommentDto.
 */
using System.Collections.Generic;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Pages.PageTimeline.Factories
{
    public interface INewUserPagePostCommentDtoFactory
    {
        NewUserPagePostCommentDto CreateItem(string commentBody, IEnumerable<PostImage> images);
    }
}
