/*
 * Shows the message threads page by page, with GetItemsAsync either replacing the list on refresh
 * or appending the next page. Removing a thread takes two arrivals in OnNavigatedTo. The options
 * popup returns Remove with a ThreadId, whose id is kept in _threadToRemove while the confirmation
 * popup is shown. The confirmation then returns Remove without a ThreadId, and RemoveThreadAsync
 * archives the kept thread. Inbox-change notifications reload the list on the main thread;
 * observation starts on the first arrival and stops in Destroy.
 */
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Models.Messages;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Social.Messages;
using Loop.Core.Social.Messages.Notifications;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;
using Xamarin.Essentials;

namespace Loop.App.ViewModels.Home
{
    /// <summary>
    /// The messages tab: the user's message threads, newest first, page by page, with their
    /// unread counts. A thread opens its chat; its options remove it from the inbox (after asking);
    /// a new chat starts from here. The list reloads when the inbox changes or a chat comes back.
    /// </summary>
    public class MessagesViewModel : BaseCollectionViewModel, IMessageInboxHasChangedObserver
    {
        private readonly IMessageThreadService _messageThreadService;
        private readonly IMessagingNotificationCenter _messagingNotificationCenter;
        private readonly IPopupNavigationService _popupNavigationService;
        /// <summary>
        /// Ensures the inbox observer is registered only once, however often the tab is revisited.
        /// </summary>
        private bool _isLoaded;
        /// <summary>
        /// Holds the id of the thread waiting for confirmation. It is null when nothing is pending.
        /// </summary>
        private int? _threadToRemove;
        private IAsyncCommand _newChatCommand;
        private IAsyncCommand<MessageThreadCell> _threadSelectedCommand;
        private IAsyncCommand<MessageThreadCell> _threadOptionsCommand;

        public MessagesViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IMessageThreadService messageThreadService,
            IMessagingNotificationCenter messagingNotificationCenter,
            IPopupNavigationService popupNavigationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _messageThreadService = messageThreadService;
            _messagingNotificationCenter = messagingNotificationCenter;
            _popupNavigationService = popupNavigationService;
            // Registers the token that RemoveThreadAsync fetches by its own name.
            CancellationTokenManager.AddCancellationToken(nameof(RemoveThreadAsync));
            Title = LocalizationService.Translate("Messages");
        }

        public ObservableRangeCollection<MessageThreadCell> Threads { get; } = new ObservableRangeCollection<MessageThreadCell>();

        public IAsyncCommand NewChatCommand => _newChatCommand ??= new AsyncCommand(
            () => NavigateAsync(NavigationRoutes.NewChat), () => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand<MessageThreadCell> ThreadSelectedCommand => _threadSelectedCommand ??= new AsyncCommand<MessageThreadCell>(
            thread => NavigateAsync(NavigationRoutes.Chat, new NavigationParameters { { NavigationParameterKeys.ThreadId, thread.Id } }),
            _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand<MessageThreadCell> ThreadOptionsCommand => _threadOptionsCommand ??= new AsyncCommand<MessageThreadCell>(
            thread => _popupNavigationService.NavigateAsync(NavigationRoutes.MessageThreadActionsPopup, new NavigationParameters
            {
                { NavigationParameterKeys.ThreadId, thread.Id },
                { NavigationParameterKeys.Title, thread.Title }
            }), _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // A Remove answer comes back twice: first from the thread's options with its id, then
            // from the confirmation without one.
            if (parameters.TryGetValue(NavigationParameterKeys.Remove, out bool remove) && remove)
            {
                if (parameters.TryGetValue(NavigationParameterKeys.ThreadId, out int threadId))
                {
                    // The thread's options asked to remove it: ask first.
                    _threadToRemove = threadId;
                    await _popupNavigationService.NavigateAsync(NavigationRoutes.RemoveMessageConfirmPopup);
                }
                else
                {
                    // The confirmation carries no thread id, so the id saved earlier is used.
                    await RemoveThreadAsync();
                }

                // Removal answers skip the reload below. RemoveThreadAsync updates the list by
                // itself.
                return;
            }

            if (!_isLoaded)
            {
                _isLoaded = true;
                _messagingNotificationCenter.StartObservingMessageInboxHasChanged(this);
            }

            // Coming back from a chat, or to the tab, shows the threads as they are now.
            await GetItemsAsync(true);
        }

        public void MessageInboxHasChanged()
        {
            // The reload is posted to the main thread, because the notification may arrive from
            // elsewhere and the list is bound to the view.
            MainThread.BeginInvokeOnMainThread(async () => await GetItemsAsync(true));
        }

        public override void Destroy()
        {
            // Observation stops before the base teardown, so later inbox changes no longer reach
            // this instance.
            _messagingNotificationCenter.StopObservingMessageInboxHasChanged(this);
            base.Destroy();
        }

        protected override async Task GetItemsAsync(bool refresh = false)
        {
            if (refresh)
            {
                // A refresh starts again from the first thread.
                NumberOfItemsToSkip = 0;
            }

            IsBusy = true;
            var result = await _messageThreadService.GetMessageThreadsAsync(NumberOfItemsToSkip, NumberOfItemsToFetch, GetCancellationToken(nameof(GetItemsAsync)));
            if (result.IsSuccess && result.Data != null)
            {
                // The second argument to MessageThreadCell is true only for the first thread of a
                // refreshed page.
                var threads = result.Data.Select((x, i) => new MessageThreadCell(x, refresh && i == 0)).ToList();
                if (refresh)
                {
                    Threads.ReplaceRange(threads);
                }
                else
                {
                    // On append, threads already shown are skipped by id, for example when new
                    // threads shift the paging.
                    Threads.AddRange(threads.Where(x => Threads.All(t => t.Id != x.Id)));
                }

                // The next page skips everything shown. For example, 20 threads shown means the
                // next request skips 20.
                NumberOfItemsToSkip = Threads.Count;
                SetRemainingItemsThreshold(threads);
            }

            // Also updated when the request fails, based on whatever is already listed.
            IsEmpty = !Threads.Any();
            IsBusy = false;
        }

        private async Task RemoveThreadAsync()
        {
            if (_threadToRemove == null)
            {
                return;
            }

            var threadId = _threadToRemove.Value;
            // The pending id is cleared before the request, so a repeated confirmation finds
            // nothing to archive.
            _threadToRemove = null;
            IsBusy = true;
            var result = await _messageThreadService.ArchiveMessageThreadAsync(threadId, GetCancellationToken(nameof(RemoveThreadAsync)));
            IsBusy = false;
            if (result.IsSuccess)
            {
                // On success the thread is removed locally, without reloading. An id no longer in
                // the list is ignored.
                var thread = Threads.FirstOrDefault(x => x.Id == threadId);
                if (thread != null)
                {
                    Threads.Remove(thread);
                }

                IsEmpty = !Threads.Any();
            }
            else
            {
                // On failure the thread stays listed and the service's errors are shown.
                await _popupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup, new NavigationParameters
                {
                    { NavigationParameterKeys.Messages, result.Errors }
                });
            }
        }
    }
}
