/*
 * Exercises the newsfeed view models against SocialHost: post comments, comment likes, post
 * creation and likes lists. The host's API answers the routes each test registers and records
 * every request, while its navigation records every route opened and every go-back. Post details
 * come in a profile or a group JSON shape, chosen by CommentsPostType, and the tests check that
 * both shapes fill the same Post, Comments and like commands. TimelinePost is an
 * ITimelinePostUpdater that keeps the last post handed to it, so a test can read what the comments
 * screen sent back to the timeline.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Loop.App.Utilities;
using Loop.App.ViewModels.Newsfeed;
using Loop.App.ViewModels.Newsfeed.Abstractions;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Timeline.Models;
using Loop.Framework.Core.Navigation;
using Loop.Tests.Auth;
using Xunit;

namespace Loop.Tests.Social
{
    public class NewsfeedTests
    {
        /// <summary>
        /// Profile post 501 has CommentCount 1 and one comment with id 701. Two tests use it as the
        /// profile details answer.
        /// </summary>
        private const string PostDetails = @"{ ""ProfilePostDto"": { ""PostType"": 1, ""PostId"": 501, ""Body"": ""Great teamwork"", ""CommentCount"": 1,
              ""Author"": { ""Id"": 1002, ""displayName"": ""Alex Morgan"" } },
            ""ProfilePostCommentCollectionDto"": { ""HasMoreResults"": false, ""ProfilePostCommentDtos"": [
              { ""CommentId"": 701, ""Body"": ""Agreed"", ""Author"": { ""Id"": 1003, ""displayName"": ""Priya Shah"" } } ] } }";

        private readonly SocialHost _host = new SocialHost();

        private class TimelinePost : ITimelinePostUpdater
        {
            public TimelinePostModel Updated { get; private set; }

            public void UpdatePost(TimelinePostModel updatedPost) => Updated = updatedPost;
        }

        [Fact]
        public async Task A_comment_is_sent_only_with_text_and_then_shown_and_counted_on_the_timeline()
        {
            // Posting a comment is answered with the new comment, id 702.
            _host.Api.On(HttpMethod.Get, "profileposts/getprofilepostdetails/501", PostDetails)
                .On(HttpMethod.Post, "profilecomments", @"{ ""ID"": 702, ""Content"": ""Thanks all"", ""AuthorProfileID"": 1001 }");
            var timeline = new TimelinePost();
            var comments = _host.Open<PostCommentsViewModel>(new NavigationParameters
            {
                { NavigationParameterKeys.PostId, 501 },
                { NavigationParameterKeys.CommentsPostType, CommentsPostType.Profile },
                { NavigationParameterKeys.TimelinePostUpdater, timeline }
            });
            await AuthHost.UntilAsync(() => comments.Comments.Count == 1 && !comments.IsBusy);
            Assert.Equal("Great teamwork", FeedPostContent.Body(comments.Post.PostDto));

            // Text made only of spaces leaves the send command unable to run.
            comments.CommentText = "   ";
            Assert.False(comments.SendCommentCommand.CanExecute(null));

            comments.CommentText = "Thanks all";
            // Sending adds the new comment, which brings the list to two.
            await AuthHost.RunAsync(comments.SendCommentCommand, () => comments.Comments.Count == 2);

            // The request body is JSON with the text under Content.
            Assert.Contains("\"Content\":\"Thanks all\"", _host.Api.RequestsTo("profilecomments").Single().Body);
            Assert.Equal("Thanks all", comments.Comments.Last().Body);
            // After sending, the comment text is reset to an empty string.
            Assert.Equal(string.Empty, comments.CommentText);
            // The timeline receives the post with its comment count raised from 1 to 2.
            Assert.Equal(2, FeedPostContent.CommentCount(timeline.Updated.PostDto));
        }

        [Fact]
        public async Task A_group_post_whose_details_come_without_comments_is_shown_with_none()
        {
            // These group details carry a summary and the post, but no comment collection at all.
            _host.Api.On(HttpMethod.Get, "groupuserposts/getgrouppostdetails/801", @"{ ""GroupSummaryDto"": { ""Id"": 201, ""Name"": ""Ward 7 Team"" },
                ""GroupPostDto"": { ""PostId"": 801, ""Body"": ""Handover moved"", ""Author"": { ""Id"": 1002, ""displayName"": ""Alex Morgan"" } } }");
            var comments = _host.Open<PostCommentsViewModel>(new NavigationParameters
            {
                { NavigationParameterKeys.PostId, 801 },
                { NavigationParameterKeys.CommentsPostType, CommentsPostType.Group }
            });

            // The wait is on Post rather than on a comment count, since no comments ever arrive.
            await AuthHost.UntilAsync(() => comments.Post != null && !comments.IsBusy);

            Assert.Equal("Handover moved", FeedPostContent.Body(comments.Post.PostDto));
            // A missing comment collection still gives an empty Comments list.
            Assert.Empty(comments.Comments);
        }

        [Theory]
        [InlineData(CommentsPostType.Profile, "profileposts/getprofilepostdetails/501", "ProfilePosts/likeProfilePostComment", "ProfilePosts/unLikeProfilePostComment")]
        [InlineData(CommentsPostType.Group, "groupuserposts/getgrouppostdetails/501", "GroupPosts/LikeGroupPostComment", "GroupPosts/UnlikeGroupPostComment")]
        public async Task A_comment_is_liked_and_unliked_on_the_comment_routes_with_its_own_id(CommentsPostType postType, string details, string like, string unlike)
        {
            // Group details use the group JSON shape with the same post and comment ids, while
            // profile details reuse PostDetails. Both like routes answer with an empty body.
            _host.Api.On(HttpMethod.Get, details, postType == CommentsPostType.Group
                    ? @"{ ""GroupPostDto"": { ""PostId"": 501, ""Body"": ""Great teamwork"", ""Author"": { ""Id"": 1002, ""displayName"": ""Alex Morgan"" } },
                        ""GroupPostCommentCollectionDto"": { ""HasMoreResults"": false, ""GroupPostCommentDtos"": [
                          { ""CommentId"": 701, ""Body"": ""Agreed"", ""Author"": { ""Id"": 1003, ""displayName"": ""Priya Shah"" } } ] } }"
                    : PostDetails)
                .On(HttpMethod.Put, like, "")
                .On(HttpMethod.Put, unlike, "");
            var comments = _host.Open<PostCommentsViewModel>(new NavigationParameters
            {
                { NavigationParameterKeys.PostId, 501 },
                { NavigationParameterKeys.CommentsPostType, postType }
            });
            await AuthHost.UntilAsync(() => comments.Comments.Count == 1 && !comments.IsBusy);
            var comment = comments.Comments.Single();

            // Counts PUT requests, the method both like routes use. Each run waits for one more.
            int Sent() => _host.Api.Requests.Count(r => r.Method == HttpMethod.Put);
            // The same command runs twice on the same comment. The first run likes it and the
            // second unlikes it.
            await AuthHost.RunAsync(comments.LikeCommentCommand, () => Sent() == 1, comment);
            await AuthHost.RunAsync(comments.LikeCommentCommand, () => Sent() == 2, comment);

            // Each body is the comment's id, 701, rather than the post id, 501.
            Assert.Equal("701", _host.Api.RequestsTo(like).Single().Body);
            Assert.Equal("701", _host.Api.RequestsTo(unlike).Single().Body);
        }

        [Fact]
        public async Task An_empty_post_is_refused_and_a_written_one_is_posted_on_the_users_own_timeline()
        {
            _host.Api.On(HttpMethod.Post, "ProfilePosts", @"{ ""ID"": 503, ""Content"": ""Hello ward 7"", ""AuthorProfileId"": 1001 }");
            var createPost = _host.Open<CreatePostViewModel>(new NavigationParameters { { NavigationParameterKeys.TimelineType, TimelineType.Main } });

            // With no text, Accept opens the validation popup and sends no request.
            await _host.OpensAsync(createPost.AcceptCommand);
            Assert.Equal(NavigationRoutes.ValidationErrorPopup, _host.LastOpened.Route);
            Assert.Empty(_host.Api.RequestsTo("ProfilePosts"));

            createPost.Text = "Hello ward 7";
            await AuthHost.RunAsync(createPost.AcceptCommand, () => _host.Navigation.WentBack.Any());

            // The post body carries the text under Content.
            Assert.Contains("\"Content\":\"Hello ward 7\"", _host.Api.RequestsTo("ProfilePosts").Single().Body);
            // Going back passes RefreshNewsfeed as true.
            Assert.True(_host.Navigation.WentBack.Single().GetValue<bool>(NavigationParameterKeys.RefreshNewsfeed));
        }

        [Theory]
        [InlineData(TimelineType.Page, "PUT", "PagePosts/Put/301")]
        [InlineData(TimelineType.Group, "POST", "GroupPosts")]
        public async Task A_page_or_group_post_the_server_refuses_shows_the_error_and_the_screen_stays(TimelineType timelineType, string method, string path)
        {
            // The route answers with status 500. A page timeline sends a PUT to a path ending in
            // the timeline id 301, while a group timeline sends a POST.
            _host.Api.On(new HttpMethod(method), path, "", HttpStatusCode.InternalServerError);
            var createPost = _host.Open<CreatePostViewModel>(new NavigationParameters
            {
                { NavigationParameterKeys.TimelineType, timelineType },
                { NavigationParameterKeys.TimelineId, 301 }
            });

            createPost.Text = "Hello ward 7";
            await _host.OpensAsync(createPost.AcceptCommand);

            // The text is still sent, even though the server refuses it.
            Assert.Contains("Hello ward 7", _host.Api.RequestsTo(path).Single().Body);
            Assert.Equal(NavigationRoutes.ErrorPopup, _host.LastOpened.Route);
            // After the error popup, nothing has gone back, so the create screen stays open.
            Assert.Empty(_host.Navigation.WentBack);
        }

        [Fact]
        public async Task A_posts_likes_list_the_people_who_liked_it()
        {
            // The likes route returns one user and no more to fetch.
            _host.Api.On(HttpMethod.Get, "profileposts/likes", @"{ ""CanFetchMore"": false, ""Items"": [ { ""Id"": 1003, ""displayName"": ""Priya Shah"" } ] }");
            var likes = _host.Open<PostLikesViewModel>(new NavigationParameters
            {
                { NavigationParameterKeys.PostId, 501 },
                { NavigationParameterKeys.LikesPostType, LikesPostType.Profile }
            });
            await AuthHost.UntilAsync(() => likes.Likes.Any());

            Assert.Equal("Priya Shah", likes.Likes.Single().Name);
            // Selecting that user opens a profile with the user's id, 1003.
            await _host.OpensAsync(likes.SelectUserCommand, likes.Likes.Single());
            Assert.Equal(1003, _host.LastOpened.Parameters.GetValue<int>(NavigationParameterKeys.ProfileId));
        }
    }
}
