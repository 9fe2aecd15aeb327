using Loop.App.Mvvm;
using Loop.App.Services.Notifications;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Extensions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Home
{
    /// <summary>
    /// The signed-in home: the tabbed shell of timeline, roster, menu, messages and notifications.
    /// Opening it brings the unread counts of the notifications and messages tabs up to date.
    /// </summary>
    public class HomeViewModel : BaseViewModel
    {
        private readonly IUnreadNotificationCountUpdater _unreadNotificationCountUpdater;

        public HomeViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IUnreadNotificationCountUpdater unreadNotificationCountUpdater)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _unreadNotificationCountUpdater = unreadNotificationCountUpdater;
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                _unreadNotificationCountUpdater.SafeUpdateNotificationsUnreadCount().SafeFireAndForget();
            }
        }
    }
}
