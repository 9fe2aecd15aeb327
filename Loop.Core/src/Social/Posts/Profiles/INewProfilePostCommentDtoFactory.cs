/*
 * Declares a contract that builds a NewProfilePostCommentDto from comment text and attached
 * images.
 */
using Loop.Core.Social.Dto;
using System.Collections.Generic;

namespace Loop.Core.Social.Posts.Profiles
{
    public interface INewProfilePostCommentDtoFactory
    {
        NewProfilePostCommentDto CreateItem(string commentBody, IEnumerable<PostImage> images);
    }
}
