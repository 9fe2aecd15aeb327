/*
 * Builds the publish DTO from a CreatePost. Images is always empty, because PagePostService
 * uploads the post's images separately once publishing has succeeded.
 */
using Loop.Core.Social.Dto;
using Loop.Core.Social.Posts;
using System;

namespace Loop.Core.Social.Pages.PageTimeline.Factories
{
    public class NewUserPagePostDtoFactory: INewUserPagePostDtoFactory
    {
        public NewUserPagePostDto CreateItem(CreatePost post) =>
            new NewUserPagePostDto
            {
                Body = post.Text,
                Images = Array.Empty<PostImage>(),
                DisplayPreview = post.DisplayPreview,
                DisplayUrl = post.PreviewUrl
            };
    }
}
