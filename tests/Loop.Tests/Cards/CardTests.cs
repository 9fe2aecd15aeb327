using System.Linq;
using System.Threading.Tasks;
using Loop.App.Converters;
using Loop.App.Styling;
using Loop.App.Views.Swaps.SwapPotentialCandidates;
using Loop.Tests.Presentation;
using Xamarin.Forms;
using Xunit;

namespace Loop.Tests.Cards
{
    /// <summary>
    /// Cards that build their layout in code, with the app's resources.
    /// </summary>
    [Collection(nameof(PresentationApp))]
    public class CardTests
    {
        /// <summary>
        /// The fonts are per-platform values: a swap candidate's card, as the swaps week lists
        /// it, shows the name in this platform's font.
        /// </summary>
        [Fact]
        public async Task ASwapCandidateCardTakesThePlatformsFont()
        {
            var app = await PresentationApp.StartAsync(_ => { });
            await app.OnMainThread(() =>
            {
                // Beside the colours, the fonts and the converter the card takes, as App.xaml has them.
                app.Resources.MergedDictionaries.Add(new Fonts());
                app.Resources.Add("InverseBoolConverter", new InverseBoolConverter());
                var list = (CollectionView)new SwapCandidatesListView().Content;
                var card = (ContentView)list.ItemTemplate.CreateContent();
                var name = ((Grid)card.Content).Children.OfType<StackLayout>().First().Children.OfType<Label>().First();
                Assert.Equal((string)(OnPlatform<string>)app.Resources["InterSemiBold"], name.FontFamily);
                return Task.CompletedTask;
            });
        }
    }
}
