/*
 * Declares a contract that converts a CreatePost into a NewUserPagePostDto.
 */
using Loop.Core.Social.Dto;
using Loop.Core.Social.Posts;

namespace Loop.Core.Social.Pages.PageTimeline.Factories
{
	public interface INewUserPagePostDtoFactory
	{
		NewUserPagePostDto CreateItem(CreatePost post);
	}
}
