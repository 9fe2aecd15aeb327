/*
 * Lets the user pick non-admin participants of a message thread and make them admins. On forward
 * navigation it reads the thread id, then either uses participant cells passed by the caller or
 * loads participants from the thread service, dropping existing admins in both cases. Each
 * participant becomes a NewChatContactModel whose tap callback calls OnContactSelected, which
 * toggles that contact in PickedParticipants. SearchItemsAsync filters Participants into
 * ParticipantsFiltered in memory. Save sends the picked ids to AddAdminsAsync, then goes back with
 * a refresh flag on success or opens an error popup carrying the result's errors.
 */
using System;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Models.Messages;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;
using Loop.Framework.Commands;
using Loop.Core.Social.Messages;
using System.Linq;
using System.Collections.Generic;
using static Loop.App.Utilities.NavigationParameterKeys;
using static Loop.App.Utilities.NavigationRoutes;
using Loop.Core.Users;
using System.Collections.Specialized;

namespace Loop.App.ViewModels.Messages
{
    public class AddThreadAdminsViewModel : BaseCollectionViewModel
    {
        readonly IPopupNavigationService _popupNavigationService;
        readonly IMessageThreadService _messageThreadService;

        /// <summary>
        /// Participants is the full list for the thread and ParticipantsFiltered is what the search
        /// leaves of it; PickedParticipants holds the same model instances taken from Participants
        /// when they are selected.
        /// </summary>
        ObservableRangeCollection<NewChatContactModel> _participants;
        ObservableRangeCollection<NewChatContactModel> _participantsFiltered;
        ObservableRangeCollection<NewChatContactModel> _pickedParticipants;
        int _threadId;
        string _selectItemsText;
        string _emptyCollectionPrimaryText;
        string _emptyCollectionSecondaryText;

        IAsyncCommand _saveCommand;

        /// <summary>
        /// Computed from the picked count rather than stored, so nothing notifies for it
        /// automatically; OnContactSelected raises its change so SaveCommand, which observes it,
        /// re-queries CanExecute.
        /// </summary>
        public bool IsSaveButtonEnabled => _pickedParticipants.Count > 0;

        public ObservableRangeCollection<NewChatContactModel> Participants
        {
            get => _participants;
            set => SetProperty(ref _participants, value);
        }

        public ObservableRangeCollection<NewChatContactModel> ParticipantsFiltered
        {
            get => _participantsFiltered;
            set => SetProperty(ref _participantsFiltered, value);
        }

        public ObservableRangeCollection<NewChatContactModel> PickedParticipants
        {
            get => _pickedParticipants;
            set => SetProperty(ref _pickedParticipants, value);
        }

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
        /// Created lazily on first access; runs only when not busy, navigation is allowed and at
        /// least one contact is picked, and re-evaluates whenever any of those three properties
        /// raises a change.
        /// </summary>
        public IAsyncCommand SaveCommand =>
                _saveCommand ?? (_saveCommand = new AsyncCommand(
                    async () => await OnSavePressedAsync(),
                    () => !IsBusy && CanNavigate && IsSaveButtonEnabled).
                ObservesProperty(() => IsBusy)
                .ObservesProperty(() => CanNavigate)
                .ObservesProperty(() => IsSaveButtonEnabled));

        public AddThreadAdminsViewModel(
            INavigationService navigationService,
            IPopupNavigationService popupNavigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IMessageThreadService messageThreadService
            ) : base(
                navigationService,
                localizationService,
                connectivityService,
                cancellationTokenManager)
        {
            _popupNavigationService = popupNavigationService;
            _messageThreadService = messageThreadService;
            // Creating the collections here means IsSaveButtonEnabled and OnContactSelected can
            // rely on them being non-null before the first navigation arrives.
            Participants = new ObservableRangeCollection<NewChatContactModel>();
            ParticipantsFiltered = new ObservableRangeCollection<NewChatContactModel>();
            PickedParticipants = new ObservableRangeCollection<NewChatContactModel>();


            // Registers a named token so OnSavePressedAsync can fetch it with GetCancellationToken
            // under the same name.
            CancellationTokenManager.AddCancellationTokens(
                nameof(OnSavePressedAsync)
            );
        }

        public async override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Returning to this page by back navigation, for example from the error popup, skips
            // reloading so the list and the current picks stay as they are.
            if (parameters.GetNavigationMode() != NavigationMode.Back)
            {
                parameters.TryGetValue(ThreadId, out int threadId);
                _threadId = threadId;

                parameters.TryGetValue(ChatRecipients, out ICollection<MessageThreadParticipantCell> recipients);

                // Passed cells are used without a service call, keeping only users who are not
                // already admins; a null or empty collection falls back to fetching from the
                // service.
                if (recipients != null && recipients.Count > 0) 
                    AddParticipantsToView(recipients.Select(p => p.User).Where(p => !p.IsThreadAdmin).ToList());
                else 
                    await GetItemsAsync();
            }
        }

        // This Search is for local filtering, it searches from the passed in list
        public async override Task SearchItemsAsync(string text)
        {
            // The empty-state texts are blanked while filtering and set again at the end, the same
            // sequence GetItemsAsync follows.
            IsBusy = true;
            EmptyCollectionPrimaryText = string.Empty;
            EmptyCollectionSecondaryText = string.Empty;

            // A null query becomes empty, and IndexOf with an empty string returns 0, so every
            // participant matches; "an" matches both "Dana" and "ANNA" because the comparison
            // ignores case.
            if (text == null) text = string.Empty;
            ParticipantsFiltered.ReplaceRange(Participants.Where((p) => p.Name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0));
            // The hint to tap is shown only while the filter leaves at least one participant.
            UpdateNoSelectedItemsText();

            EmptyCollectionPrimaryText = LocalizationService.Translate("NoParticipantsAvailable");
            EmptyCollectionSecondaryText = LocalizationService.Translate("NoParticipantsAvailableText");

            IsBusy = false;
        }

        protected async override Task GetItemsAsync(bool refresh = false)
        {
            IsBusy = true;

            EmptyCollectionPrimaryText = string.Empty;
            EmptyCollectionSecondaryText = string.Empty;

            // When the call fails or returns no data, the current list is left untouched and only
            // the texts and busy flag are reset.
            var result = await _messageThreadService.GetAllParticipantsAsync(_threadId, GetCancellationToken(nameof(GetItemsAsync)));
            if (result.IsSuccess && result.Data != null)
                AddParticipantsToView(result.Data.Where(p => !p.IsThreadAdmin).ToList(), true);

            UpdateNoSelectedItemsText();

            EmptyCollectionPrimaryText = LocalizationService.Translate("NoParticipantsAvailable");
            EmptyCollectionSecondaryText = LocalizationService.Translate("NoParticipantsAvailableText");

            IsBusy = false;
        }

        /// <summary>
        /// Each model's callback captures its user and routes taps to OnContactSelected with that
        /// id. The third argument marks a user as selected if the same id is already picked, so a
        /// reload still shows earlier picks as selected.
        /// </summary>
        private void AddParticipantsToView(List<UserProfileSummary> participants, bool clearViewBeforeAdding = true)
        {
            var items = participants.Select(user => new NewChatContactModel(user, () =>
            {
                OnContactSelected(user.Id);
            },
            PickedParticipants.Any(x => x.Id == user.Id && x.IsSelected == true))).ToList();

            // ClearView flags the first new item as the first cell and empties Participants, so
            // after AddRange the list holds exactly these items.
            if (clearViewBeforeAdding)
                ClearView(items);

            Participants.AddRange(items, NotifyCollectionChangedAction.Add);

            // The filtered view is reset to the full list, so any earlier search text is not
            // re-applied after a load.
            ParticipantsFiltered.ReplaceRange(Participants);
        }

        /// <summary>
        /// Toggles by id. A picked id is deselected, removed from the picks and unmarked in
        /// Participants; otherwise the Participants item is marked and added. An id found in
        /// neither list changes nothing. Tapping id 7 twice adds it and then removes it, bringing
        /// the count back to 0 and disabling save.
        /// </summary>
        public void OnContactSelected(int id)
        {
            var pickedContact = PickedParticipants.FirstOrDefault(x => x.Id == id);
            var datasourceContact = Participants.FirstOrDefault(x => x.Id == id);

            if (pickedContact != null)
            {
                pickedContact.IsSelected = false;
                PickedParticipants.Remove(pickedContact);
                if (datasourceContact != null) datasourceContact.IsSelected = false;
            }
            else
            {
                if (datasourceContact != null)
                {
                    datasourceContact.IsSelected = true;
                    PickedParticipants.Add(datasourceContact);
                }
            }

            RaisePropertyChanged(nameof(IsSaveButtonEnabled));
        }

        private async Task OnSavePressedAsync()
        {
            IsBusy = true;

            // Ids are sent in the order the contacts were picked.
            var ids = PickedParticipants.Select(x => x.Id).ToList();
            var result = await _messageThreadService.AddAdminsAsync(ids, _threadId, GetCancellationToken(nameof(OnSavePressedAsync)));
            if (result.IsSuccess)
            {
                var parameters = new NavigationParameters
                {
                    { NavigationParameterKeys.NeedsRefresh, true }
                };
                await NavigationService.GoBackAsync(parameters);
            }
            else
            {
                var popUpNavigationParameters = new NavigationParameters
                {
                    { NavigationParameterKeys.Messages, result.Errors }
                };

                await _popupNavigationService.NavigateAsync(ErrorPopup, popUpNavigationParameters);
            }

            IsBusy = false;
        }

        private void UpdateNoSelectedItemsText()
        {
            // Uses the filtered count, so a search with no matches hides the hint even when
            // Participants is not empty.
            SelectItemsText = ParticipantsFiltered.Count > 0 ? LocalizationService.Translate("TapToSelectAdmins") : string.Empty;
        }

        private void ClearView(List<NewChatContactModel> collection)
        {
            var firstPresentableCellInCollection = collection.FirstOrDefault();
            if (firstPresentableCellInCollection != null) firstPresentableCellInCollection.IsFirstCell = true;
            Participants.Clear();
        }
    }
}
