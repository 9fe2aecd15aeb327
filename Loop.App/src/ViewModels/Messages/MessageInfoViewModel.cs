/*
 * On first navigation the message comes from the parameters. The thread id comes from its own
 * parameter or else from the message's ThreadId. The service then returns the message's read
 * details as participant sections, and pull to refresh fetches them again. Links pressed in the
 * message open through the browser service. A failed or empty result leaves the sections as they
 * were.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.App.Models.Messages;
using Loop.App.Mvvm;
using Loop.App.Services;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Messages;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Messages
{
    /// <summary>
    /// Who has read one of the user's messages and who has not yet, in sections.
    /// </summary>
    public class MessageInfoViewModel : BaseViewModel
    {
        private readonly IMessageThreadService _messageThreadService;
        private readonly IBrowserService _browserService;
        private ChatMessage _message;
        /// <summary>
        /// Stays 0 when neither the parameters nor the message supply a thread id.
        /// </summary>
        private int _threadId;
        private List<MessageDetailsParticipantSection> _messageDetailsParticipants = new List<MessageDetailsParticipantSection>();
        private IAsyncCommand<string> _hyperlinkPressedCommand;

        public MessageInfoViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IMessageThreadService messageThreadService,
            IBrowserService browserService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _messageThreadService = messageThreadService;
            _browserService = browserService;
            CancellationTokenManager.AddCancellationToken(nameof(LoadAsync));
        }

        public ChatMessage Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        public List<MessageDetailsParticipantSection> MessageDetailsParticipants
        {
            get => _messageDetailsParticipants;
            set => SetProperty(ref _messageDetailsParticipants, value);
        }

        public IAsyncCommand<string> HyperlinkPressedCommand => _hyperlinkPressedCommand ??= new AsyncCommand<string>(url => _browserService.OpenAsync(url));

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Returns to this page keep what is already loaded.
            if (parameters.GetNavigationMode() != NavigationMode.New)
            {
                return;
            }

            Message = parameters.GetValue<ChatMessage>(NavigationParameterKeys.ChatMessage);
            // Example: with no ThreadId parameter and a Message.ThreadId of 42, the id is 42; with
            // a null message it is 0 and LoadAsync returns without calling the service.
            _threadId = parameters.TryGetValue(NavigationParameterKeys.ThreadId, out int threadId) ? threadId : Message?.ThreadId ?? 0;
            await LoadAsync();
        }

        protected override async Task RefreshAsync()
        {
            // IsRefreshing drives the pull indicator; LoadAsync also sets IsBusy on its own.
            IsRefreshing = true;
            await LoadAsync();
            IsRefreshing = false;
        }

        private async Task LoadAsync()
        {
            // Without a message nothing is fetched and the sections stay empty.
            if (Message == null)
            {
                return;
            }

            IsBusy = true;
            var result = await _messageThreadService.GetMessageDetailsAsync(_threadId, Message.Id, GetCancellationToken(nameof(LoadAsync)));
            // A failed call shows no error and keeps the previous sections.
            if (result.IsSuccess && result.Data != null)
            {
                MessageDetailsParticipants = result.Data;
            }

            IsBusy = false;
        }
    }
}
