using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Roster.Popups
{
    /// <summary>
    /// Says that the person may not see what was asked for: the message given (Message), else the
    /// one for the roster kind given (NoAccessRosterType, as "NoAccess" followed by the kind).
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
                parameters.TryGetValue(NavigationParameterKeys.NoAccessRosterType, out object rosterType);
                Message = LocalizationService.Translate($"NoAccess{rosterType}");
            }
        }
    }
}
