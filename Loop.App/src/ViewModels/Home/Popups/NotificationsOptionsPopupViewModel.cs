using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Home.Popups
{
    /// <summary>
    /// The notifications screen's options: marking them all as read, which the screen below does
    /// when it gets MarkAllAsRead back.
    /// </summary>
    public class NotificationsOptionsPopupViewModel : BasePopupViewModel
    {
        private IAsyncCommand _markAllAsReadCommand;

        public NotificationsOptionsPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public IAsyncCommand MarkAllAsReadCommand => _markAllAsReadCommand ??= new AsyncCommand(
            () => CloseAsync(new NavigationParameters { { NavigationParameterKeys.MarkAllAsRead, true } }),
            () => CanNavigate).ObservesProperty(() => CanNavigate);
    }
}
