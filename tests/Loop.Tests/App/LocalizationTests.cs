using System.Linq;
using System.Threading.Tasks;
using Loop.App.Models.Messages;
using Loop.App.Services.Implementations;
using Loop.App.Views.Messages;
using Loop.Core.Abstractions;
using Loop.Core.Social.Dto;
using Loop.Tests.People;
using Xamarin.Forms;
using Xunit;

namespace Loop.Tests.App
{
    /// <summary>
    /// The app's texts come from its embedded resources by key.
    /// </summary>
    public class LocalizationTests
    {
        [Fact]
        public void TranslatesKeysAndShowsAnUnknownKeyAsItIs()
        {
            var localization = new LocalizationService();

            Assert.Equal("Cannot download data", localization.Translate("CannotDownloadData"));
            Assert.Equal("NoSuchKey", localization.Translate("NoSuchKey"));
        }

        /// <summary>
        /// A participant's chat message shows its read status in words, the keys its XAML hands
        /// the converter coming from the resources.
        /// </summary>
        [Fact]
        public async Task AChatMessageShowsWhetherItHasBeenRead()
        {
            var app = await PeopleApp.StartAsync();
            await app.OnMainThread(() =>
            {
                var message = new ChatMessage(app.Get<ILocalizationService>(), new InstantMessage { Body = "Running late" }, 1);
                var view = new ParticipantMessageView { BindingContext = message };
                var bubble = (StackLayout)((Grid)view.Content).Children.OfType<Frame>().Last().Content;
                var status = bubble.Children.OfType<Label>().Last();

                Assert.Equal("Not read", status.Text);
                message.HasBeenRead = true;
                Assert.Equal("Read", status.Text);
                return Task.CompletedTask;
            });
        }
    }
}
