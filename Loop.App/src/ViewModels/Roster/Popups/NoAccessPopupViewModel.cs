using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Roster.Popups
{
    /// <summary>
    /// Says that the person may not see what was asked for: the message given (Message), else that
    /// they are not authorised to see it.
    /// </summary>
    public class NoAccessPopupViewModel : BasePopupViewModel
    {
        private string _message;

        public NoAccessPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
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
            if (parameters.TryGetValue(NavigationParameterKeys.Message, out string message))
            {
                Message = message;
            }
            else
            {
                Message = LocalizationService.Translate("NotAuthorisedToAccessDataMessage");
            }
        }
    }
}
