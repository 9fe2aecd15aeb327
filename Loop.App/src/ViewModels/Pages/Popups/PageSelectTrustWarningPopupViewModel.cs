/*
 * Shows a warning popup about selecting a trust; its only state is the message text, which the
 * caller supplies when it opens the popup.
 */
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Pages.Popups
{
    public class PageSelectTrustWarningPopupViewModel : BasePopupViewModel
    {
        private string _message;

        public PageSelectTrustWarningPopupViewModel(
            IPopupNavigationService popupNavigationService,
            ILocalizationService localizationService) : base(popupNavigationService, localizationService)
        {
        }

        public string Message { get => _message; set => SetProperty(ref _message, value); }

        public override void OnNavigatedTo(INavigationParameters navigationParameters)
        {
            // The text comes entirely from the Message parameter; nothing is read from
            // localization here.
            Message = navigationParameters.GetValue<string>(NavigationParameterKeys.Message);
        }
    }
}
