using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Loop.App.Utilities;
using Loop.App.ViewModels.Photos;
using Loop.Core.Social.Media;
using Loop.Framework.Core.Navigation;
using Loop.Tests.Auth;
using Xunit;

namespace Loop.Tests.Social
{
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
            Assert.Equal(-1, images.RemainingItemsThreshold);

            await _host.OpensAsync(images.SelectPhotoCommand, images.Photos.Single());
            Assert.Equal(NavigationRoutes.ImagesViewer, _host.LastOpened.Route);

            var viewer = _host.Open<ImagesViewerViewModel>((NavigationParameters)_host.LastOpened.Parameters);
            Assert.Equal("http://127.0.0.1/images/rota.png", viewer.Images.Single().Uri.ToString());
            Assert.False(viewer.CanSwipe);
        }
    }
}
