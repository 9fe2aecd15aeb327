/*
 * Builds a maps link by adding the escaped address to a platform URL prefix and passes it to
 * Launcher. A duty's directions open a popup instead, and the popup gets the roster item under the
 * selected-duty key.
 */
using System;
using System.Threading.Tasks;
using Loop.App.Utilities;
using Loop.Core.Roster.Models.Common;
using Loop.Framework.Core.Navigation;
using Xamarin.Essentials;

namespace Loop.App.Services.Implementations
{
    /// <summary>
    /// Opens directions to an address in the platform's maps, and shows how to get to a duty.
    /// </summary>
    public class MapsService : IMapsService
    {
        private readonly IPopupNavigationService _popupNavigationService;

        public MapsService(IPopupNavigationService popupNavigationService)
        {
            _popupNavigationService = popupNavigationService;
        }

        /// <summary>
        /// A null address becomes an empty string, so the link is just the prefix. Escaping turns
        /// spaces and symbols such as '&amp;' into percent codes, so they cannot break the URL.
        /// </summary>
        public Task OpenAndroidNativeMap(string address) => Launcher.OpenAsync(new Uri(MapsDirectionsHelper.AndroidNativeMapUrl + Uri.EscapeDataString(address ?? string.Empty)));

        public Task OpenIosNativeMap(string address) => Launcher.OpenAsync(new Uri(MapsDirectionsHelper.IosNativeMapUrl + Uri.EscapeDataString(address ?? string.Empty)));

        public Task GettingThereAsync(IRosterItem rosterItem)
            => _popupNavigationService.NavigateAsync(NavigationRoutes.GettingTherePopup, new NavigationParameters { { NavigationParameterKeys.SelectedDuty, rosterItem } });
    }
}
