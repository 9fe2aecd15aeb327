using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Messages.Popups
{
    /// <summary>
    /// A warning in a chat, with the title and message its opener passes.
    /// </summary>
    public class ChatWarningPopupViewModel : BasePopupViewModel
    {
        private string _title;
        private string _message;

        public ChatWarningPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            Title = parameters.GetValue<string>(NavigationParameterKeys.Title);
            Message = parameters.GetValue<string>(NavigationParameterKeys.Message);
        }
    }
}
