/*
 * Sets the title and builds the version text once, in the constructor; nothing is loaded on
 * navigation.
 */
using Loop.App.Mvvm;
using Loop.App.Services;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Menu
{
    /// <summary>
    /// The app's name and version, with the way to its policies.
    /// </summary>
    public class AboutViewModel : BaseViewModel
    {
        public AboutViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IApplicationContext applicationContext)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            Title = localizationService.Translate("About");
            // The translated VersionFormat text is the format string, and the app version fills
            // its first placeholder.
            Version = string.Format(localizationService.Translate("VersionFormat"), applicationContext.AppVersion);
        }

        public string Version { get; }
    }
}
