/*
 * Backs a popup that shows one message passed in when it opens. OnNavigatedTo copies the Message
 * parameter into the bindable Message property. When that parameter is absent, Message keeps its
 * previous value, which is null on a fresh popup.
 */
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Authentication.Popups
{
    /// <summary>
    /// Shows why the sign-in server refused the sign-in.
    /// </summary>
    public class AuthenticationErrorPopupViewModel : BasePopupViewModel
    {
        private string _message;

        public AuthenticationErrorPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.TryGetValue(NavigationParameterKeys.Message, out string message))
            {
                Message = message;
            }
        }
    }
}
