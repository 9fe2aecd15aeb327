using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Messages.Popups
{
    /// <summary>
    /// Options for one thread of the inbox: removing it goes back to the inbox as Remove with the
    /// thread's id, and the inbox asks before removing it.
    /// </summary>
    public class MessageThreadActionsPopupViewModel : BasePopupViewModel
    {
        private string _title;
        private int _threadId;
        private IAsyncCommand _removeCommand;

        public MessageThreadActionsPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public IAsyncCommand RemoveCommand => _removeCommand ??= new AsyncCommand(
            () => CloseAsync(new NavigationParameters
            {
                { NavigationParameterKeys.Remove, true },
                { NavigationParameterKeys.ThreadId, _threadId }
            }),
            () => CanNavigate).ObservesProperty(() => CanNavigate);

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            Title = parameters.GetValue<string>(NavigationParameterKeys.Title);
            _threadId = parameters.GetValue<int>(NavigationParameterKeys.ThreadId);
        }
    }
}
