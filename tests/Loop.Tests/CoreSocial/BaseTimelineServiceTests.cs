/*
 * Exercises IBaseTimelineService resolved from SocialServices over a SocialApiHost. Each test
 * scripts the host's routes with On (method, path, body and an optional status) and reads the
 * recorded calls back with RequestsTo. The tests cover mapping post DTOs to models, paging state
 * per timeline type, removing a post, the reset after a failed group load, and the ratios of a
 * voted poll. xUnit creates the class anew for each test, so every test gets a fresh host and
 * service.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Timeline;
using Loop.Core.Social.Timeline.Implementations;
using Loop.Core.Social.Timeline.Models;
using Loop.Core.Users;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Loop.Tests.CoreSocial
{
    public class BaseTimelineServiceTests
    {
        private readonly SocialApiHost _api = new SocialApiHost();
        private readonly IBaseTimelineService _timeline;

        public BaseTimelineServiceTests()
        {
            _timeline = SocialServices.Build(_api).GetRequiredService<IBaseTimelineService>();
        }

        [Fact]
        public async Task Main_timeline_gives_models_of_the_new_posts_only_and_likes_page_posts_by_the_quoted_post()
        {
            // The first page holds a plain post (type 1) with an author and a timeline owner, and
            // a page post (type 4) quoting post 7 on the page Ward news. HasMoreResults true
            // allows another fetch.
            _api.On(HttpMethod.Get, "timelinefeed/gettimeline", @"{ ""PostsCollection"": { ""HasMoreResults"": true, ""Posts"": [
                        { ""PostType"": 1, ""PostId"": 10, ""Author"": { ""Id"": 3, ""displayName"": ""Ann"", ""ImageUrl"": ""ann.png"" },
                          ""TimelineOwner"": { ""Id"": 4, ""displayName"": ""Bob"" } },
                        { ""PostType"": 4, ""PostId"": 20, ""Post"": { ""PostId"": 7, ""IsLikedByViewer"": false,
                          ""UserPage"": { ""PageId"": 2, ""PageName"": ""Ward news"" } } } ] } }")
                .On(HttpMethod.Get, "timelinefeed/gettimelineposts", @"{ ""HasMoreResults"": false, ""Posts"": [ { ""PostType"": 1, ""PostId"": 11 } ] }")
                .On(HttpMethod.Post, "pageposts/like", "");

            var first = (await _timeline.InitializeMainTimelineAsync(CancellationToken.None)).TimelinePosts.ToList();
            Assert.True(_timeline.CanFetchMore(TimelineType.Main, false));
            // Only the newly fetched post comes back, not the first page as well.
            var next = await _timeline.GetItemsAsync(TimelineType.Main, false);

            Assert.Equal(11, Assert.Single(next).PostId);
            Assert.False(_timeline.CanFetchMore(TimelineType.Main, false));

            Assert.Equal("Ann", first[0].Author);
            // The author's ImageUrl is set, and HasAvatar is expected to be true.
            Assert.True(first[0].HasAvatar);
            // For a plain post the label is the timeline owner's name; for the page post it is the
            // page name.
            Assert.Equal("Bob", first[0].TimelineNameLabel);
            var pagePost = first[1];
            Assert.Equal(7, pagePost.QuotedPostId);
            Assert.Equal("Ward news", pagePost.TimelineNameLabel);

            // The like goes to the quoted post's id, 7, and not to the wrapping post's id, 20.
            pagePost.IsLikedByViewer = true;
            await _timeline.LikeOrUnlikePostAsync(pagePost);

            Assert.Equal("7", _api.RequestsTo("pageposts/like").Single().Query["postid"]);
        }

        [Fact]
        public async Task Removing_a_group_post_archives_it_and_leaves_the_others_to_page_on_from()
        {
            _api.On(HttpMethod.Get, "GroupFeed/gettimeline", @"{ ""GroupSummary"": { ""Id"": 5, ""Name"": ""Ward 9"" },
                        ""GroupPostsCollectionDto"": { ""HasMoreResults"": true, ""Posts"": [ { ""PostId"": 30 }, { ""PostId"": 31 } ] } }")
                .On(HttpMethod.Delete, "GroupPosts/DeleteGroupPost/30", "")
                .On(HttpMethod.Get, "GroupFeed/gettimelineposts", @"{ ""HasMoreResults"": false, ""Posts"": [ { ""PostId"": 32 } ] }");

            // Loads group 5; the summary supplies GroupInfo, and every post is labelled with the
            // group name.
            var group = await _timeline.InitializeTimelineAsync(TimelineType.Group, 5, false, null, CancellationToken.None);
            var posts = group.TimelinePosts.ToList();
            Assert.Equal(5, group.GroupInfo.Id);
            Assert.Equal(-1, group.GroupInfo.ViewerId);
            Assert.All(posts, p => Assert.Equal("Ward 9", p.TimelineNameLabel));

            // Removing post 30 sends a DELETE for it and returns the posts left, here only 31.
            var left = await _timeline.RemovePostsAsync(TimelineType.Group, posts[0].PostDto, posts, false, null, CancellationToken.None);

            Assert.Single(_api.RequestsTo("GroupPosts/DeleteGroupPost/30"));
            Assert.Equal(31, Assert.Single(left).PostId);

            // Paging resumes from the last remaining post, 31, as the startFromPostId query shows.
            var more = await _timeline.GetItemsAsync(TimelineType.Group, false);

            Assert.Equal("31", _api.RequestsTo("GroupFeed/gettimelineposts").Single().Query["startFromPostId"]);
            Assert.Equal(32, Assert.Single(more).PostId);
        }

        [Fact]
        public async Task A_group_that_fails_to_load_keeps_nothing_of_the_group_opened_before()
        {
            // The same route is scripted twice: the group 5 load gets the first answer and the
            // group 6 load gets the 500.
            _api.On(HttpMethod.Get, "GroupFeed/gettimeline", @"{ ""GroupSummary"": { ""Id"": 5, ""Name"": ""Ward 9"" },
                        ""GroupPostsCollectionDto"": { ""HasMoreResults"": true, ""Posts"": [ { ""PostId"": 30 } ] } }")
                .On(HttpMethod.Get, "GroupFeed/gettimeline", "", HttpStatusCode.InternalServerError);
            await _timeline.InitializeTimelineAsync(TimelineType.Group, 5, false, null, CancellationToken.None);

            var other = await _timeline.InitializeTimelineAsync(TimelineType.Group, 6, false, null, CancellationToken.None);

            // The failed load leaves no posts, no group name and no further paging, so nothing is
            // carried over from group 5.
            Assert.Empty(other.TimelinePosts);
            Assert.Null(other.GroupInfo.Name);
            Assert.False(_timeline.CanFetchMore(TimelineType.Group, false));
        }

        [Fact]
        public void A_voted_poll_shows_each_answer_against_the_leading_one_under_its_customer()
        {
            // A completed poll whose body is JSON: one question for customer NHS1, with answers
            // valued 2 and 4.
            var poll = new Loop.Core.Social.Premium.Dto.Poll.PollCompletedPostDto
            {
                PostId = 40,
                Body = @"[ { ""Title"": ""Shift length?"", ""CustomerCode"": ""NHS1"",
                            ""Data"": [ { ""Label"": ""8h"", ""Value"": 2 }, { ""Label"": ""12h"", ""Value"": 4 } ] } ]"
            };

            var model = _timeline.CreatePostModel(poll);

            // The customer code stands as the post's author.
            Assert.Equal("NHS1", model.Author);
            Assert.True(model.IsPollVoted);
            Assert.Equal("Shift length?", model.Poll.Question);
            // Each ratio is the answer's value over the largest value: 2/4 = 0.5 and 4/4 = 1.0.
            Assert.Equal(new[] { 0.5, 1.0 }, model.Poll.Answers.Select(a => a.Ratio));
        }
    }
}
