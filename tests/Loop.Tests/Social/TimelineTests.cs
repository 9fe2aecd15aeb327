/*
 * Tests the newsfeed view model over a stubbed feed of two posts: 501 by the signed-in user and
 * 502 by another author. One test likes post 502 and checks the request body, the liked flag and
 * the new count. The other opens post 501's options and hands back a remove choice and then a
 * confirmation. It checks that the delete request was sent and that the post left the list.
 */
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Loop.App.Utilities;
using Loop.App.ViewModels.Home;
using Loop.App.ViewModels.Newsfeed;
using Loop.App.ViewModels.Newsfeed.Popups;
using Loop.Framework.Core.Navigation;
using Loop.Tests.Auth;
using Xunit;

namespace Loop.Tests.Social
{
    public class TimelineTests
    {
        /// <summary>
        /// Post 501 has IsAuthor true and author 1001, the host's signed-in user, which is why its
        /// options allow removal but not reporting.
        /// </summary>
        private const string Feed = @"{ ""PostsCollection"": { ""HasMoreResults"": false, ""Posts"": [
            { ""PostType"": 1, ""PostId"": 501, ""Body"": ""Shift swap anyone?"", ""LikeCount"": 2, ""IsAuthor"": true,
              ""Author"": { ""Id"": 1001, ""displayName"": ""Sam Taylor"" } },
            { ""PostType"": 1, ""PostId"": 502, ""Body"": ""Welcome to the ward"", ""LikeCount"": 0,
              ""Author"": { ""Id"": 1002, ""displayName"": ""Alex Morgan"" } } ] } }";

        private readonly SocialHost _host = new SocialHost();

        private async Task<TimelineViewModel> OpenTimelineAsync()
        {
            _host.Api.On(HttpMethod.Get, "timelinefeed/gettimeline", Feed);
            var timeline = _host.Open<TimelineViewModel>();
            await AuthHost.UntilAsync(() => timeline.TimelinePosts.Count == 2 && !timeline.IsLoading);
            return timeline;
        }

        [Fact]
        public async Task The_newsfeed_shows_its_posts_and_a_like_is_counted_and_sent()
        {
            var timeline = await OpenTimelineAsync();
            Assert.Equal("Alex Morgan", timeline.TimelinePosts[1].Author);
            Assert.False(timeline.IsEmpty);

            _host.Api.On(HttpMethod.Put, "ProfilePosts/LikeProfilePost", "");
            var post = timeline.TimelinePosts[1];
            // The wait ends when the item at index 1 is a different object from the one liked,
            // which is how the list shows the updated post.
            await AuthHost.RunAsync(timeline.LikePostCommand, () => timeline.TimelinePosts[1] != post, post.PostDto);

            // The like request's body is only the post id, 502, and the like count goes from 0 to
            // 1.
            Assert.Equal("502", Assert.Single(_host.Api.RequestsTo("ProfilePosts/LikeProfilePost")).Body);
            Assert.True(timeline.TimelinePosts[1].IsLikedByViewer);
            Assert.Equal(1, FeedPostContent.LikeCount(timeline.TimelinePosts[1].PostDto));
        }

        [Fact]
        public async Task Removing_a_post_from_its_options_asks_first_and_then_archives_it()
        {
            _host.Api.On(HttpMethod.Delete, "ProfilePosts/DeleteProfilePost/501", "");
            var timeline = await OpenTimelineAsync();

            await _host.OpensAsync(timeline.ShowPostOptionsCommand, timeline.TimelinePosts[0].PostDto);
            var (route, options) = _host.LastOpened;
            Assert.Equal(NavigationRoutes.PostOptionsPopup, route);
            Assert.True(options.GetValue<bool>(NavigationParameterKeys.CanRemovePost));
            Assert.False(options.GetValue<bool>(NavigationParameterKeys.CanReportPost));

            // Handing back RemovePost as the options popup's result makes the timeline open the
            // confirmation popup next.
            SocialHost.Return(timeline, new NavigationParameters { { NavigationParameterKeys.PostActionType, PostOptions.RemovePost } });
            await AuthHost.UntilAsync(() => _host.LastOpened.Route == NavigationRoutes.PostRemoveConfirmPopup);
            // Only after the confirmation is the DELETE sent and post 501 removed, leaving 502 as
            // the only item.
            SocialHost.Return(timeline, new NavigationParameters { { NavigationParameterKeys.Confirmed, true } });
            await AuthHost.UntilAsync(() => timeline.TimelinePosts.Count == 1);

            Assert.Single(_host.Api.RequestsTo("ProfilePosts/DeleteProfilePost/501"));
            Assert.Equal(502, timeline.TimelinePosts[0].PostId);
        }
    }
}
