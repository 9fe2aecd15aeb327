/*
 * Edits the title of a chat. The Text setter recomputes IsNameValid on every change. Save calls
 * ChangeTitleAsync with the text and this object as the change request. On success it navigates
 * back with the new name under GroupChatName; on failure it stays on the page and only clears the
 * busy state.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Social.Messages;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using static Loop.App.Utilities.NavigationParameterKeys;

namespace Loop.App.ViewModels.Messages
{
    public class ChatEditNameViewModel : BaseViewModel, IMessageThreadTitleChangeRequest
    {
        string _text;
        bool _isNameValid;

        IAsyncCommand _saveCommand;

        readonly IMessageThreadService _messageThreadService;

        public int ThreadId { get; private set; }

        public string Text
        {
            get => _text;
            set
            {
                SetProperty(ref _text, value);
                // Any non-null, non-empty text counts as valid, so a single space passes.
                IsNameValid = !string.IsNullOrEmpty(_text);
            }
        }

        public bool IsNameValid
        {
            get => _isNameValid;
            set => SetProperty(ref _isNameValid, value);
        }

        /// <summary>
        /// Created lazily on first access and re-evaluated whenever IsBusy raises a change.
        /// </summary>
        public IAsyncCommand SaveCommand =>
                _saveCommand ?? (_saveCommand = new AsyncCommand(
                    async () => await OnSaveAsync(),
                    () => !IsBusy).
                ObservesProperty(() => IsBusy));

        public ChatEditNameViewModel(
            INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IMessageThreadService messageThreadService

        ) : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _messageThreadService = messageThreadService;

            CancellationTokenManager.AddCancellationToken(nameof(OnSaveAsync));
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Raising IsNameValid here makes bindings read its current value when the page
            // appears.
            ThreadId = parameters.GetValue<int>(NavigationParameterKeys.ThreadId);
            RaisePropertyChanged(nameof(IsNameValid));
        }

        /// <summary>
        /// Both request callbacks are empty; OnSaveAsync reacts to the returned result instead.
        /// </summary>
        public void TitleHasBeenChanged(string newTitle) { }

        public void TitleCouldNotBeChanged(string warningMessage) { }

        private async Task OnSaveAsync()
        {
            IsBusy = true;

            var result = await _messageThreadService.ChangeTitleAsync(Text, this, GetCancellationToken(nameof(OnSaveAsync)));
            if (result.IsSuccess)
            {
                var parameters = new NavigationParameters
                {
                    { GroupChatName, Text}
                };
                await NavigateBackAsync(parameters);
            }

            IsBusy = false;
        }
    }
}
