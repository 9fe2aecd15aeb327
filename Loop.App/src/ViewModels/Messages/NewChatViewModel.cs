/*
 * One thread builder, made by the factory per view model, holds the picked recipients and decides
 * whether a person is picked. Suggestions come from the service a page at a time, by search term,
 * skip and fetch count. Each becomes a contact whose tap toggles the person in the builder, adds
 * or removes the picked entry, and updates the selection of every row for that person. On Next,
 * the builder says whether the thread can have a title. If so, the builder goes to the group name
 * screen; otherwise the thread is created here and OpenThreadAsync, shared with
 * GroupChatNameViewModel, opens it.
 */
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Models.Messages;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Social.Messages;
using Loop.Core.Social.Messages.NewMessageThread;
using Loop.Core.Users;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Messages
{
    /// <summary>
    /// Starts a chat: the people the API suggests (searchable, page by page) are picked; one
    /// person's chat opens at once, several are named first (GroupChatName). With nobody picked
    /// Next does nothing.
    /// </summary>
    public class NewChatViewModel : BaseCollectionViewModel
    {
        private readonly IMessageThreadService _messageThreadService;
        private readonly IPopupNavigationService _popupNavigationService;
        private readonly INewMessageThreadBuilder _threadBuilder;
        private IAsyncCommand _nextCommand;

        public NewChatViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IMessageThreadService messageThreadService,
            INewMessageThreadBuilderFactory newMessageThreadBuilderFactory,
            IPopupNavigationService popupNavigationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _messageThreadService = messageThreadService;
            _popupNavigationService = popupNavigationService;
            // One builder lives as long as this view model, so picks survive refreshes and new
            // searches and go along to the name screen.
            _threadBuilder = newMessageThreadBuilderFactory.Create();
            CancellationTokenManager.AddCancellationToken(nameof(NextAsync));
        }

        public ObservableRangeCollection<NewChatContactModel> Contacts { get; } = new ObservableRangeCollection<NewChatContactModel>();

        public ObservableRangeCollection<NewChatContactModel> PickedContacts { get; } = new ObservableRangeCollection<NewChatContactModel>();

        public IAsyncCommand NextCommand => _nextCommand ??= new AsyncCommand(NextAsync, () => !IsBusy && CanNavigate)
            .ObservesProperty(() => IsBusy).ObservesProperty(() => CanNavigate);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                await GetItemsAsync(true);
            }
        }

        /// <summary>
        /// A refresh starts again at skip 0 and replaces the list; any other call appends the next
        /// page.
        /// </summary>
        protected override async Task GetItemsAsync(bool refresh = false)
        {
            if (refresh)
            {
                NumberOfItemsToSkip = 0;
            }

            IsBusy = true;
            var result = await _messageThreadService.SuggestRecipientsAsync(SearchTerm, NumberOfItemsToSkip, NumberOfItemsToFetch, GetCancellationToken(nameof(GetItemsAsync)));
            if (result.IsSuccess && result.Data?.Users != null)
            {
                var contacts = result.Data.Users.Select(ToContact).ToList();
                if (refresh)
                {
                    Contacts.ReplaceRange(contacts);
                }
                else
                {
                    Contacts.AddRange(contacts);
                }

                // Example: after a refresh that brought 20 and a page that brought 20 more, the
                // next request skips 40.
                NumberOfItemsToSkip = Contacts.Count;
                // A threshold of 1 lets the list ask for more near its end; -1 stops paging once
                // the API says nothing more can be suggested.
                RemainingItemsThreshold = result.Data.CanSuggestMore ? 1 : -1;
            }

            // Reflects the whole list, so a failed request after earlier pages doesn't show the
            // list as empty.
            IsEmpty = !Contacts.Any();
            IsBusy = false;
        }

        /// <summary>
        /// The selection is read from the builder when the row is made, so a page fetched again
        /// still shows earlier picks.
        /// </summary>
        private NewChatContactModel ToContact(UserProfileSummary user) =>
            new NewChatContactModel(user, () => Toggle(user), _threadBuilder.CheckIfUserIsRecipient(user.Id));

        /// <summary>
        /// Picks the person, or unpicks them when picked.
        /// </summary>
        private void Toggle(UserProfileSummary user)
        {
            // The builder decides, not the row's IsSelected, so the row and the picked entry
            // toggle the same way.
            var picked = !_threadBuilder.CheckIfUserIsRecipient(user.Id);
            if (picked)
            {
                _threadBuilder.AddRecipient(user);
                // The picked entry is a new model for the same user, and its tap toggles the user
                // too.
                PickedContacts.Add(ToContact(user));
            }
            else
            {
                _threadBuilder.RemoveRecipient(user);
                // Matched by id, because the picked entry is a different model from the row that
                // was tapped.
                var pickedContact = PickedContacts.FirstOrDefault(x => x.Id == user.Id);
                if (pickedContact != null)
                {
                    PickedContacts.Remove(pickedContact);
                }
            }

            // Every row with this id is updated, since one person may show up more than once.
            foreach (var contact in Contacts.Where(x => x.Id == user.Id))
            {
                contact.IsSelected = picked;
            }
        }

        private async Task NextAsync()
        {
            // With nobody picked, Next does nothing.
            if (!_threadBuilder.HasRecipients)
            {
                return;
            }

            if (_threadBuilder.ThreadCanHaveTitle)
            {
                // The builder itself is passed on, and the name screen finishes creating the
                // thread.
                await NavigateAsync(NavigationRoutes.GroupChatName, new NavigationParameters { { NavigationParameterKeys.ChatRecipients, _threadBuilder } });
                return;
            }

            IsBusy = true;
            var thread = await _threadBuilder.CreateThread(GetCancellationToken(nameof(NextAsync)));
            IsBusy = false;
            // One back step, so the chat replaces this screen.
            await OpenThreadAsync(NavigationService, _popupNavigationService, thread?.ThreadId, LocalizationService, "../");
        }

        /// <summary>
        /// Opens the chat created, in place of the screens that created it, or tells that it could
        /// not be created.
        /// </summary>
        internal static Task OpenThreadAsync(INavigationService navigationService, IPopupNavigationService popupNavigationService,
            int? threadId, ILocalizationService localizationService, string backSteps)
        {
            // A null id shows the warning popup and stays put; otherwise the backSteps prefix,
            // "../" or "../../", removes that many screens while navigating to the chat, which is
            // marked as new.
            return threadId == null
                ? popupNavigationService.NavigateAsync(NavigationRoutes.ChatWarningPopup, new NavigationParameters
                {
                    { NavigationParameterKeys.Title, localizationService.Translate("NewChat") },
                    { NavigationParameterKeys.Message, localizationService.Translate("ChatCouldNotBeCreated") }
                })
                : navigationService.NavigateAsync(backSteps + NavigationRoutes.Chat, new NavigationParameters
                {
                    { NavigationParameterKeys.ThreadId, threadId.Value },
                    { NavigationParameterKeys.IsNewChat, true }
                });
        }
    }
}
