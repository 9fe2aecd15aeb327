/*
 * Builds the list of people who can join a thread from the message service's suggestions, hiding
 * anyone already in it. Existing participant ids are loaded once on first arrival, before the
 * first page is fetched. Later pages are appended as the list nears its end, for as long as the
 * service reports more suggestions. Picks are kept in PickedContacts, apart from the visible rows,
 * so they survive searches and refreshes. SaveAsync then sends all their ids in one request.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Models.Messages;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Social.Messages;
using Loop.Core.Users;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Messages
{
    /// <summary>
    /// Adds people to a thread: the people the API suggests who are not in it yet (searchable,
    /// page by page) are picked and saved at once; the participants screen then reloads. Save needs
    /// someone picked.
    /// </summary>
    public class AddParticipantsViewModel : BaseCollectionViewModel
    {
        private readonly IMessageThreadService _messageThreadService;
        private readonly IPopupNavigationService _popupNavigationService;
        /// <summary>
        /// Ids already in the thread; suggestions with any of these ids are never shown.
        /// </summary>
        private readonly HashSet<int> _participantIds = new HashSet<int>();
        /// <summary>
        /// Read from the navigation parameters on first arrival and used again when saving.
        /// </summary>
        private int _threadId;
        private string _selectItemsText;
        private string _emptyCollectionPrimaryText;
        private string _emptyCollectionSecondaryText;
        private IAsyncCommand _saveCommand;

        public AddParticipantsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IMessageThreadService messageThreadService,
            IPopupNavigationService popupNavigationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _messageThreadService = messageThreadService;
            _popupNavigationService = popupNavigationService;
            // Registers the token that SaveAsync fetches by name.
            CancellationTokenManager.AddCancellationToken(nameof(SaveAsync));
        }

        public ObservableRangeCollection<NewChatContactModel> Contacts { get; } = new ObservableRangeCollection<NewChatContactModel>();

        public ObservableRangeCollection<NewChatContactModel> PickedContacts { get; } = new ObservableRangeCollection<NewChatContactModel>();

        /// <summary>
        /// The list's remaining items threshold, under the name the page binds.
        /// </summary>
        public int RemainingItems => RemainingItemsThreshold;

        public string SelectItemsText
        {
            get => _selectItemsText;
            set => SetProperty(ref _selectItemsText, value);
        }

        public string EmptyCollectionPrimaryText
        {
            get => _emptyCollectionPrimaryText;
            set => SetProperty(ref _emptyCollectionPrimaryText, value);
        }

        public string EmptyCollectionSecondaryText
        {
            get => _emptyCollectionSecondaryText;
            set => SetProperty(ref _emptyCollectionSecondaryText, value);
        }

        /// <summary>
        /// Picking nobody does not disable the command; SaveAsync returns early instead.
        /// </summary>
        public IAsyncCommand SaveCommand => _saveCommand ??= new AsyncCommand(SaveAsync, () => !IsBusy && CanNavigate)
            .ObservesProperty(() => IsBusy).ObservesProperty(() => CanNavigate);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            if (parameters.GetNavigationMode() != NavigationMode.New)
            {
                return;
            }

            // The participant ids must be in place before the first page so the filter applies. A
            // failed lookup leaves the set empty, and then everyone suggested is shown.
            _threadId = parameters.GetValue<int>(NavigationParameterKeys.ThreadId);
            var participants = await _messageThreadService.GetAllParticipantsAsync(_threadId);
            if (participants.IsSuccess && participants.Data != null)
            {
                _participantIds.UnionWith(participants.Data.Select(x => x.Id));
            }

            await GetItemsAsync(true);
        }

        protected override async Task GetItemsAsync(bool refresh = false)
        {
            // A refresh starts paging from zero and replaces the rows instead of appending to
            // them.
            if (refresh)
            {
                NumberOfItemsToSkip = 0;
            }

            IsBusy = true;
            // The empty-state texts stay blank while the request runs and are filled in after it.
            EmptyCollectionPrimaryText = string.Empty;
            EmptyCollectionSecondaryText = string.Empty;
            var result = await _messageThreadService.SuggestRecipientsAsync(SearchTerm, NumberOfItemsToSkip, NumberOfItemsToFetch, GetCancellationToken(nameof(GetItemsAsync)));
            if (result.IsSuccess && result.Data?.Users != null)
            {
                // Current participants are filtered out here, after the page is received.
                var contacts = result.Data.Users.Where(x => !_participantIds.Contains(x.Id)).Select(ToContact).ToList();
                if (refresh)
                {
                    Contacts.ReplaceRange(contacts);
                }
                else
                {
                    Contacts.AddRange(contacts);
                }

                // The offset advances by the raw count returned, not the filtered count, so the
                // next page starts after everything received: 20 users including 3 participants
                // add 17 rows but move the offset by 20.
                NumberOfItemsToSkip += result.Data.Users.Count;
                // A value of 1 asks for the next page when one item remains; -1 stops further
                // loading once the service has no more to suggest.
                RemainingItemsThreshold = result.Data.CanSuggestMore ? 1 : -1;
                // RemainingItems only forwards RemainingItemsThreshold and has no change notice of
                // its own, so the notice is raised here.
                RaisePropertyChanged(nameof(RemainingItems));
            }

            // The tap hint shows only when there are rows to tap.
            SelectItemsText = Contacts.Any() ? LocalizationService.Translate("TapToSelectParticipants") : string.Empty;
            EmptyCollectionPrimaryText = LocalizationService.Translate("NoParticipantsAvailable");
            EmptyCollectionSecondaryText = LocalizationService.Translate("NoParticipantsAvailableText");
            IsBusy = false;
        }

        private NewChatContactModel ToContact(UserProfileSummary user) =>
            new NewChatContactModel(user, () => Toggle(user), PickedContacts.Any(x => x.Id == user.Id));

        private void Toggle(UserProfileSummary user)
        {
            // Picking adds a fresh model to PickedContacts and picking again removes it. Every
            // visible row with that id then shows selected exactly when the user was not picked
            // before.
            var picked = PickedContacts.FirstOrDefault(x => x.Id == user.Id);
            if (picked != null)
            {
                PickedContacts.Remove(picked);
            }
            else
            {
                PickedContacts.Add(ToContact(user));
            }

            foreach (var contact in Contacts.Where(x => x.Id == user.Id))
            {
                contact.IsSelected = picked == null;
            }
        }

        private async Task SaveAsync()
        {
            // Nothing picked means no request is made.
            if (!PickedContacts.Any())
            {
                return;
            }

            IsBusy = true;
            var result = await _messageThreadService.AddParticipantsAsync(PickedContacts.Select(x => x.Id).ToList(), _threadId, GetCancellationToken(nameof(SaveAsync)));
            IsBusy = false;
            if (result.IsSuccess)
            {
                // The NeedsRefresh flag tells the previous screen to reload.
                await NavigateBackAsync(new NavigationParameters { { NavigationParameterKeys.NeedsRefresh, true } });
            }
            else
            {
                // Failures show every error in the result, under the plural Messages key.
                await _popupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup, new NavigationParameters
                {
                    { NavigationParameterKeys.Messages, result.Errors }
                });
            }
        }
    }
}
