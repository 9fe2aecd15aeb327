using System.Collections.Generic;
using System.Threading.Tasks;

namespace Loop.Framework.Core.Navigation
{
    public static class NavigationServiceExtensions
    {
        /// <summary>
        /// Removes every page above the first one of the navigation page on screen (for the popup
        /// service: closes every popup) and navigates back to what is left.
        /// </summary>
        public static Task<INavigationResult> GoBackToRootAsync(this INavigationService navigationService, INavigationParameters parameters = null)
        {
            return ((PageNavigationService)navigationService).GoBackToRootAsync(parameters);
        }

        /// <summary>
        /// Selects the tab registered under the name on the tabbed page on screen.
        /// </summary>
        public static Task<INavigationResult> SelectTabAsync(this INavigationService navigationService, string name)
        {
            return ((PageNavigationService)navigationService).SelectTabAsync(name);
        }

        /// <summary>
        /// Hands a named event to the navigation analytics the service was initialised with.
        /// </summary>
        public static Task TrackAlsatoEvent(this INavigationService navigationService, string name, Dictionary<string, object> values = null)
        {
            return ((PageNavigationService)navigationService).TrackAlsatoEvent(name, values);
        }
    }
}
