/*
 * Receives the thread builder holding the recipients picked on the new chat screen, under the
 * ChatRecipients key. On Next it sets the builder's title to the trimmed name and asks the builder
 * to create the thread. The result goes to NewChatViewModel.OpenThreadAsync with two back steps,
 * so the chat replaces both this screen and the new chat screen. When no thread id comes back, a
 * warning popup shows instead.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Social.Messages.NewMessageThread;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Messages
{
    /// <summary>
    /// Names a group chat whose people were picked on the new chat screen, then creates it and
    /// opens it in place of both screens.
    /// </summary>
    public class GroupChatNameViewModel : BaseViewModel
    {
        private readonly IPopupNavigationService _popupNavigationService;
        /// <summary>
        /// Not readonly: it comes from navigation parameters and stays null until one carries it.
        /// </summary>
        private INewMessageThreadBuilder _threadBuilder;
        private string _chatName;
        private IAsyncCommand _nextCommand;

        public GroupChatNameViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IPopupNavigationService popupNavigationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _popupNavigationService = popupNavigationService;
            CancellationTokenManager.AddCancellationToken(nameof(NextAsync));
            Title = LocalizationService.Translate("NewChat");
        }

        public string ChatName
        {
            get => _chatName;
            set => SetProperty(ref _chatName, value);
        }

        /// <summary>
        /// Enabled only when nothing is running and navigation is allowed; it is checked again when
        /// either changes.
        /// </summary>
        public IAsyncCommand NextCommand => _nextCommand ??= new AsyncCommand(NextAsync, () => !IsBusy && CanNavigate)
            .ObservesProperty(() => IsBusy).ObservesProperty(() => CanNavigate);

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Any navigation that carries a builder replaces the one held; navigations without one
            // leave it as it is.
            if (parameters.TryGetValue(NavigationParameterKeys.ChatRecipients, out INewMessageThreadBuilder threadBuilder))
            {
                _threadBuilder = threadBuilder;
            }
        }

        private async Task NextAsync()
        {
            if (_threadBuilder == null)
            {
                // Without a builder, Next does nothing.
                return;
            }

            IsBusy = true;
            // A null name stays null; "  Team " becomes "Team", and a name of only spaces becomes
            // empty.
            _threadBuilder.Title = ChatName?.Trim();
            var thread = await _threadBuilder.CreateThread(GetCancellationToken(nameof(NextAsync)));
            IsBusy = false;
            // A failed creation gives a null thread and so a null id, which OpenThreadAsync turns
            // into the warning popup.
            await NewChatViewModel.OpenThreadAsync(NavigationService, _popupNavigationService, thread?.ThreadId, LocalizationService, "../../");
        }
    }
}
