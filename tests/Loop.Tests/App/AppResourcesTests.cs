using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Styling;
using Loop.Core.Roster.Mappers.Implementations;
using Loop.Tests.CoreBase;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace Loop.Tests.App
{
    /// <summary>
    /// The app-wide resources that App.xaml merges load on the Forms platform, each dictionary
    /// finding the colours, fonts and icons it refers to; the icon font's glyphs reach the roster
    /// as one character each.
    /// </summary>
    public class AppResourcesTests
    {
        [Fact]
        public async Task StylesLoadWithTheColoursFontsAndIconsTheyUse()
        {
            Forms.Init(Android.App.Application.Context, null);

            var styles = await MainThread.InvokeOnMainThreadAsync(() => new Styles());
            var icon = (FontImageSource)styles["IconBack"];
            var backButton = (Style)styles["IconBackImageButtonStyle"];

            Assert.Equal(IconFont.ArrowLeft, icon.Glyph);
            Assert.Same(icon, backButton.Setters.Single(x => x.Property == ImageButton.SourceProperty).Value);
            Assert.Equal(Color.FromHex("#8751BD"), icon.Color);
        }

        [Fact]
        public void ADutyMarkedAlternateShowsOneGlyphOfTheIconFont()
        {
            var mapper = new RosterIconMapper(new QueryHandlerTests.KeyLocalization(), new IconProvider());

            var icon = mapper.GetDutyIconKeys(new[] { "ALTERNATE" }).Single();

            Assert.Equal(("Alternate", 1), (icon.Key, icon.Icon.Length));
            Assert.Equal(UnicodeCategory.PrivateUse, char.GetUnicodeCategory(icon.Icon[0]));
        }
    }
}
