/*
 * Confirming the sign-out popup closes it with no parameters, awaits the logout handler, and then
 * records a logout event with true.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Home.Popups
{
    /// <summary>
    /// Asks before signing out; Log out closes the popup and signs the user out.
    /// </summary>
    public class LogoutPopupViewModel : BasePopupViewModel
    {
        private readonly ILogoutHandler _logoutHandler;
        private readonly IAppEventAnalytics _appEventAnalytics;

        public LogoutPopupViewModel(IPopupNavigationService popupNavigationService,
            ILocalizationService localizationService,
            ILogoutHandler logoutHandler,
            IAppEventAnalytics appEventAnalytics)
            : base(popupNavigationService, localizationService)
        {
            _logoutHandler = logoutHandler;
            _appEventAnalytics = appEventAnalytics;
        }

        protected override async Task ConfirmAsync(INavigationParameters navigationParameters)
        {
            // The popup is closed before signing out starts, and the event is tracked only after
            // LogoutAsync completes, so a logout that throws records nothing.
            await CloseAsync(null);
            await _logoutHandler.LogoutAsync();
            _appEventAnalytics.TrackLogoutEvent(true);
        }
    }
}
