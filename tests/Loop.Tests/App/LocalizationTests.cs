using Loop.App.Services.Implementations;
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
    }
}
