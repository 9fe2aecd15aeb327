/*
 * Checks the two ways the photo viewer opens: from a group's image collection and from tapping a
 * photo in a timeline post. The first test stubs a group timeline and its image list, opens the
 * collection for group 201 and selects its only photo. It then builds the viewer from the
 * parameters the recorded navigation received. The second test loads a one-post newsfeed with two
 * image attachments and builds the post's real view on the UI thread with the app's resources. It
 * taps the second image and reads the position passed to the viewer route.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Loop.App.Converters;
using Loop.App.Styling;
using Loop.App.Utilities;
using Loop.App.ViewModels.Home;
using Loop.App.ViewModels.Photos;
using Loop.App.Views.Timeline;
using Loop.Core.Social.Media;
using Loop.Framework.Core.Navigation;
using Loop.Tests.Auth;
using Loop.Tests.Presentation;
using Xamarin.Forms;
using Xunit;

namespace Loop.Tests.Social
{
    /// <summary>
    /// Being in the PresentationApp collection means xUnit does not run these tests in parallel
    /// with other tests that start the Forms application.
    /// </summary>
    [Collection(nameof(PresentationApp))]
    public class PhotosTests
    {
        private readonly SocialHost _host = new SocialHost();

        [Fact]
        public async Task A_groups_images_open_in_the_viewer_one_at_a_time()
        {
            _host.Api.On(HttpMethod.Get, "GroupFeed/gettimeline", @"{ ""GroupSummary"": { ""Id"": 201, ""Name"": ""Ward 7 Team"" },
                    ""GroupPostsCollectionDto"": { ""HasMoreResults"": false, ""Posts"": [] } }")
                .On(HttpMethod.Get, "GroupAttachments/GetImages", @"[ { ""Url"": ""http://127.0.0.1/images/rota.png"", ""FileName"": ""rota.png"" } ]");
            var images = _host.Open<ImagesCollectionViewModel>(new NavigationParameters
            {
                { NavigationParameterKeys.SelectedGroupId, 201 },
                { NavigationParameterKeys.ShowPageImages, false }
            });
            await AuthHost.UntilAsync(() => images.Photos.Any() && !images.IsBusy);
            Assert.Equal("Ward 7 Team", images.Header);
            // -1 is the Xamarin.Forms value that turns off the remaining-items trigger.
            Assert.Equal(-1, images.RemainingItemsThreshold);

            await _host.OpensAsync(images.SelectPhotoCommand, images.Photos.Single());
            Assert.Equal(NavigationRoutes.ImagesViewer, _host.LastOpened.Route);

            // The viewer gets exactly the parameters the collection navigated with, so this checks
            // what the collection passes on rather than a hand-made set.
            var viewer = _host.Open<ImagesViewerViewModel>((NavigationParameters)_host.LastOpened.Parameters);
            Assert.Equal("http://127.0.0.1/images/rota.png", viewer.Images.Single().Uri.ToString());
            // With only one image there is nothing to swipe to.
            Assert.False(viewer.CanSwipe);
        }

        [Fact]
        public async Task A_posts_second_photo_opens_the_viewer_on_that_photo()
        {
            _host.Api.On(HttpMethod.Get, "timelinefeed/gettimeline", @"{ ""PostsCollection"": { ""HasMoreResults"": false, ""Posts"": [
                { ""PostType"": 1, ""PostId"": 503, ""Body"": ""Team away day"", ""Author"": { ""Id"": 1001, ""displayName"": ""Sam Taylor"" },
                  ""Attachments"": [ { ""Url"": ""http://127.0.0.1/images/day-1.png"", ""Type"": 0 }, { ""Url"": ""http://127.0.0.1/images/day-2.png"", ""Type"": 0 } ] } ] } }");
            var timeline = _host.Open<TimelineViewModel>();
            await AuthHost.UntilAsync(() => timeline.TimelinePosts.Count == 1 && !timeline.IsLoading);

            // The post as the timeline shows it, with the app's resources, and its second photo tapped.
            var app = await PresentationApp.StartAsync(_ => { });
            await app.OnMainThread(() =>
            {
                // The post view looks up these fonts, icons and the InverseBoolConverter as app
                // resources, so they are added before the view is created.
                app.Resources.MergedDictionaries.Add(new Fonts());
                app.Resources.MergedDictionaries.Add(new Icons());
                app.Resources.Add("InverseBoolConverter", new InverseBoolConverter());
                var post = new TimelinePostView { BindingContext = timeline.TimelinePosts[0], ShowImagesCommand = timeline.ShowImagesCommand };
                // ImagesLayout holds one child per attachment. Index 1 is day-2.png, which is why
                // the ImagePosition asserted below is 1.
                var second = ((StackLayout)post.FindByName("ImagesLayout")).Children[1];
                // SendTapped raises the recognizer as a real tap would, and the view passes the
                // tap on to the timeline's ShowImagesCommand.
                second.GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(second);
                return Task.CompletedTask;
            });
            // The navigation does not finish inside the tap, so the test waits until a route has
            // been recorded.
            await AuthHost.UntilAsync(() => _host.Navigation.Opened.Any());

            Assert.Equal(NavigationRoutes.ImagesViewer, _host.LastOpened.Route);
            Assert.Equal(1, _host.LastOpened.Parameters.GetValue<int>(NavigationParameterKeys.ImagePosition));
        }
    }
}
