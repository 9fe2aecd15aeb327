using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Messages.Popups
{
    /// <summary>
    /// Asks before a participant (or their admin rights) is removed from a thread; the
    /// participants screen removes them when it gets Confirmed back.
    /// </summary>
    public class MessageParticipantRemovePopupViewModel : BasePopupViewModel
    {
        private string _title;
        private string _message;

        public MessageParticipantRemovePopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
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

        protected override Task ConfirmAsync(INavigationParameters navigationParameters) =>
            CloseAsync(new NavigationParameters { { NavigationParameterKeys.Confirmed, true } });
    }
}
