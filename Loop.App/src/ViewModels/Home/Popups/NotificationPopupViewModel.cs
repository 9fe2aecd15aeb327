/*
 * Fills Body when the popup is shown, from either a notification model or a plain message passed
 * as a navigation parameter.
 */
using Loop.App.Models.Notifications;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Home.Popups
{
    /// <summary>
    /// Shows the text of one notification.
    /// </summary>
    public class NotificationPopupViewModel : BasePopupViewModel
    {
        private string _body;

        public NotificationPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public string Body
        {
            get => _body;
            set => SetProperty(ref _body, value);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // A notification wins over a message. A null notification falls through to the message
            // key, and with neither key Body keeps its previous value.
            if (parameters.TryGetValue(NavigationParameterKeys.Notification, out NotificationModel notification) && notification != null)
            {
                Body = notification.Body;
            }
            else if (parameters.TryGetValue(NavigationParameterKeys.Message, out string message))
            {
                Body = message;
            }
        }
    }
}
