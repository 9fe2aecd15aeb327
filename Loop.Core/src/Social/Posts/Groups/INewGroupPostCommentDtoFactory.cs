/*
 * Declares a contract that builds a NewGroupPostCommentDto from comment text and attached images.
 */
using Loop.Core.Social.Dto;
using System.Collections.Generic;

namespace Loop.Core.Social.Posts.Groups
{
	public interface INewGroupPostCommentDtoFactory
	{
		NewGroupPostCommentDto CreateItem(string commentBody, IEnumerable<PostImage> images);
	}
}
