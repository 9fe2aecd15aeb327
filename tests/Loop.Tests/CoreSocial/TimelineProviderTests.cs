/*
 * Drives TimelineProvider over a real TimelineService and the host's routes. The first test pages
 * through the timeline and keeps its posts when a page fails; the second reloads a post that also
 * appears nested inside another. xUnit makes a new instance per test, so each test gets its own
 * host and its routes and recorded requests do not carry over.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Feeds.Timeline;
using Loop.Core.Social.Premium.Dto.Poll;
using Xunit;

namespace Loop.Tests.CoreSocial
{
    public class TimelineProviderTests
    {
        private readonly SocialApiHost _api = new SocialApiHost();
        private readonly TimelineProvider _provider;

        public TimelineProviderTests()
        {
            _provider = new TimelineProvider(new TimelineService(_api.SocialApiClient, _api.QueryHandler));
        }

        [Fact]
        public async Task Pages_on_from_the_last_post_and_keeps_the_posts_when_a_page_fails()
        {
            // gettimelineposts has two answers queued. The host hands them out in order and
            // repeats the last, so the first page load gets the 500 and every later load gets the
            // page.
            _api.On(HttpMethod.Get, "timelinefeed/gettimeline", @"{
                    ""PostsCollection"": { ""HasMoreResults"": true, ""Posts"": [
                        { ""PostType"": 1, ""PostId"": 10, ""Body"": ""hello"", ""Author"": { ""Id"": 3, ""displayName"": ""Ann"" } },
                        { ""PostType"": 2, ""PostId"": 11 } ] },
                    ""TimelineOwner"": { ""Id"": 3, ""displayName"": ""Ann"" } }")
                .On(HttpMethod.Get, "timelinefeed/gettimelineposts", "", HttpStatusCode.InternalServerError)
                .On(HttpMethod.Get, "timelinefeed/gettimelineposts", @"{ ""HasMoreResults"": false, ""Posts"": [
                        { ""PostType"": 7, ""PostId"": 12, ""Body"": ""{}"" },
                        { ""PostType"": 42, ""PostId"": 13 } ] }");

            await _provider.Initialize();
            // This load hits the 500. The count stays at the first page's 2 posts and HasMorePosts
            // stays true, so another load is still allowed.
            await _provider.LoadMorePosts();

            Assert.Equal(2, _provider.Count);
            Assert.True(_provider.HasMorePosts);

            await _provider.LoadMorePosts();

            var pageRequest = _api.RequestsTo("timelinefeed/gettimelineposts").Last();
            // The next page starts from the last post held: PostId 11 of PostType 2, the second
            // post of the first page.
            Assert.Equal("11", pageRequest.Query["startfrompostid"]);
            Assert.Equal("2", pageRequest.Query["startfromposttypeid"]);
            Assert.Equal(TimelineProvider.NumberOfPostsToFetch.ToString(), pageRequest.Query["take"]);

            Assert.False(_provider.HasMorePosts);
            Assert.Equal("Ann", _provider.TimelineOwner.Name);
            // PostType picks the DTO: 1 gives ProfilePostDto, 2 UserPagePostDto and 7 PollPostDto,
            // while the unknown 42 falls back to UnrecognisedPostDto.
            Assert.Collection(_provider.Posts,
                p => Assert.Equal("hello", Assert.IsType<ProfilePostDto>(p).Body),
                p => Assert.IsType<UserPagePostDto>(p),
                p => Assert.IsType<PollPostDto>(p),
                p => Assert.Equal(13, Assert.IsType<UnrecognisedPostDto>(p).PostId));
        }

        [Fact]
        public async Task Reload_replaces_related_posts_in_place_and_drops_those_no_longer_found()
        {
            _api.On(HttpMethod.Get, "timelinefeed/gettimeline", @"{ ""PostsCollection"": { ""HasMoreResults"": false, ""Posts"": [
                        { ""PostType"": 4, ""PostId"": 20, ""Post"": { ""PostId"": 7, ""LikeCount"": 1 } },
                        { ""PostType"": 1, ""PostId"": 21 },
                        { ""PostType"": 2, ""PostId"": 7, ""LikeCount"": 1 } ] } }")
                .On(HttpMethod.Get, "timelinefeed/gettimelinepost/20",
                    @"{ ""PostType"": 4, ""PostId"": 20, ""Post"": { ""PostId"": 7, ""LikeCount"": 2 } }");
            await _provider.Initialize();

            // Post 7 of the page type appears on its own and also inside post 20, which has
            // PostType 4. Reloading it is expected to refetch post 20 with posttype 4 and take the
            // new LikeCount of 2.
            var changed = await _provider.TryReloadPost(UserPagePostDto.FeedPostType, 7);

            Assert.True(changed);
            Assert.Equal("4", _api.RequestsTo("timelinefeed/gettimelinepost/20").Single().Query["posttype"]);
            Assert.Collection(_provider.Posts,
                p => Assert.Equal(2, Assert.IsType<PageLikedByFriendsPostDto>(p).Post.LikeCount),
                p => Assert.Equal(21, p.PostId));
            // No route answers gettimelinepost/7, so the host returns 404. Post 7's own entry is
            // then gone from Posts, leaving post 20 and post 21.
            Assert.Equal("2", _api.RequestsTo("timelinefeed/gettimelinepost/7").Single().Query["posttype"]);
        }
    }
}
