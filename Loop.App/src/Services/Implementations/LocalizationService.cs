using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.App.Resources;
using Loop.Core.Abstractions;
using Xamarin.Essentials;

namespace Loop.App.Services.Implementations
{
    /// <summary>
    /// The app's language: the one the user chose, kept in preferences, or the device's when it is
    /// supported, else English. Texts come from AppResources in that language. Synchronising
    /// applies the stored choice again.
    /// </summary>
    public class LocalizationService : ILocalizationService, ILocalizationSyncService
    {
        private const string CultureKey = "app_culture";
        private static readonly string[] SupportedCultureNames = { "en" };

        public CultureInfo CultureInfo { get; private set; } = CultureInfo.GetCultureInfo("en");

        public CultureInfo CurrentCulture => CultureInfo;

        public void Initialize()
        {
            var name = Preferences.Get(CultureKey, null) ?? CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            Apply(SupportedCultureNames.Contains(name) ? name : SupportedCultureNames[0]);
        }

        public void SetCultureInfo(string name)
        {
            Preferences.Set(CultureKey, name);
            Apply(name);
        }

        public Task ChangeCultureInfoAsync(string name, CancellationToken? cancellationToken = null)
        {
            SetCultureInfo(name);
            return Task.CompletedTask;
        }

        public Task SyncCultureInfoAsync(CancellationToken cancellationToken)
        {
            Initialize();
            return Task.CompletedTask;
        }

        public IEnumerable<CultureInfo> GetSupportedCultures() => SupportedCultureNames.Select(CultureInfo.GetCultureInfo);

        public string GetCultureDisplayName(string name) => CultureInfo.GetCultureInfo(name).NativeName;

        /// <summary>
        /// A key with no text is shown as it is.
        /// </summary>
        public string Translate(string key) => key == null ? string.Empty : AppResources.ResourceManager.GetString(key, CultureInfo) ?? key;

        private void Apply(string name)
        {
            CultureInfo = CultureInfo.GetCultureInfo(name);
            AppResources.Culture = CultureInfo;
            CultureInfo.CurrentUICulture = CultureInfo;
        }
    }
}
