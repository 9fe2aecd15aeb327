/*
 * Loads every participant of the thread and decides from the result whether the current user is a
 * thread admin. It then rebuilds the cell list and filters it by the search text into the
 * participants list and its admins subset. The actions popup for a cell records that cell and
 * whether the admins tab was showing. When the popup comes back with Remove, a confirmation popup
 * opens; when that comes back with Confirmed, RemoveAsync removes the admin role or the
 * participant. Add screens that come back with NeedsRefresh cause a reload. Every back navigation
 * hands ParticipantsChanged and the current admin flag to the previous screen.
 */
using System;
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
    /// A thread's participants, all or its admins (tabs a thread admin sees), searchable. A thread
    /// admin adds participants or admins and removes them (after asking); anyone opens a
    /// participant's profile. Going back tells the chat info whether participants or the user's
    /// own admin rights changed.
    /// </summary>
    public class MessageParticipantsViewModel : BaseViewModel, IBackButtonAware
    {
        /// <summary>
        /// Tab index 1 is the admins tab; any other index counts as the participants tab.
        /// </summary>
        private const int AdminsTab = 1;

        private readonly IMessageThreadService _messageThreadService;
        private readonly IPopupNavigationService _popupNavigationService;
        private readonly IUserContext _userContext;
        /// <summary>
        /// The full, unfiltered list from the last successful load; it is cleared and refilled in
        /// place.
        /// </summary>
        private readonly List<MessageThreadParticipantCell> _participants = new List<MessageThreadParticipantCell>();
        private int _threadId;
        private bool _threadAdminView;
        private int _selectedTab;
        private string _searchItemsText;
        /// <summary>
        /// Set after a successful removal or a NeedsRefresh return and never reset, so one change
        /// anywhere in the visit is reported on the way back.
        /// </summary>
        private bool _participantsChanged;
        /// <summary>
        /// Chosen when the actions popup opens; RemoveAsync takes it and clears it.
        /// </summary>
        private MessageThreadParticipantCell _selectedParticipant;
        /// <summary>
        /// Decided when the actions popup opens, so switching tabs before confirming doesn't change
        /// what is removed.
        /// </summary>
        private bool _removeAdmin;
        private IAsyncCommand _addCommand;
        private IAsyncCommand<string> _searchItemsCommand;
        private IAsyncCommand<MessageThreadParticipantCell> _showMemberProfileCommand;
        private IAsyncCommand<MessageThreadParticipantCell> _adminAdditionalOptionsCommand;

        public MessageParticipantsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IMessageThreadService messageThreadService,
            IPopupNavigationService popupNavigationService,
            IUserContext userContext)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _messageThreadService = messageThreadService;
            _popupNavigationService = popupNavigationService;
            _userContext = userContext;
            // Loading and removing get separate tokens, keyed by method name.
            CancellationTokenManager.AddCancellationTokens(nameof(LoadAsync), nameof(RemoveAsync));
        }

        public bool NeedsUserConfirmationToNavigateBack { get; set; }

        /// <summary>
        /// True for a thread admin, who sees the tabs and the actions.
        /// </summary>
        public bool ThreadAdminView
        {
            get => _threadAdminView;
            set => SetProperty(ref _threadAdminView, value);
        }

        public int SelectedTab
        {
            get => _selectedTab;
            set
            {
                SetProperty(ref _selectedTab, value);
                // AdminsTabSelected is computed, so it needs its own change notice whenever the
                // tab changes.
                RaisePropertyChanged(nameof(AdminsTabSelected));
            }
        }

        public bool AdminsTabSelected => SelectedTab == AdminsTab;

        public string SearchItemsText
        {
            get => _searchItemsText;
            set
            {
                SetProperty(ref _searchItemsText, value);
                // Every change filters again, including changes made through SearchItemsCommand.
                Filter();
            }
        }

        public ObservableRangeCollection<MessageThreadParticipantCell> MessageThreadParticipantsFiltered { get; } = new ObservableRangeCollection<MessageThreadParticipantCell>();

        public ObservableRangeCollection<MessageThreadParticipantCell> MessageThreadAdminsFiltered { get; } = new ObservableRangeCollection<MessageThreadParticipantCell>();

        /// <summary>
        /// Adds admins on the admins tab, participants on the other.
        /// </summary>
        public IAsyncCommand AddCommand => _addCommand ??= new AsyncCommand(() => AdminsTabSelected
            ? NavigateAsync(NavigationRoutes.AddThreadAdmins, new NavigationParameters
            {
                { NavigationParameterKeys.ThreadId, _threadId },
                { NavigationParameterKeys.ChatRecipients, (ICollection<MessageThreadParticipantCell>)_participants.ToList() }
            })
            : NavigateAsync(NavigationRoutes.AddParticipants, new NavigationParameters { { NavigationParameterKeys.ThreadId, _threadId } }),
            () => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand<string> SearchItemsCommand => _searchItemsCommand ??= new AsyncCommand<string>(text =>
        {
            SearchItemsText = text;
            return Task.CompletedTask;
        });

        /// <summary>
        /// Opens the profile by the cell's user id, and only while navigation is allowed.
        /// </summary>
        public IAsyncCommand<MessageThreadParticipantCell> ShowMemberProfileCommand => _showMemberProfileCommand ??= new AsyncCommand<MessageThreadParticipantCell>(
            cell => NavigateAsync(NavigationRoutes.UserProfile, new NavigationParameters { { NavigationParameterKeys.ProfileId, cell.User.Id } }),
            _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand<MessageThreadParticipantCell> AdminAdditionalOptionsCommand => _adminAdditionalOptionsCommand ??= new AsyncCommand<MessageThreadParticipantCell>(cell =>
        {
            _selectedParticipant = cell;
            // The popup is told whether this is the admin case, so it can offer the matching
            // action.
            _removeAdmin = AdminsTabSelected;
            return _popupNavigationService.NavigateAsync(NavigationRoutes.MessageParticipantActionsPopup, new NavigationParameters
            {
                { NavigationParameterKeys.Title, cell.User.Name },
                { NavigationParameterKeys.ProfileId, cell.User.Id },
                { NavigationParameterKeys.IsAdmin, _removeAdmin }
            });
        }, _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // The caller's admin flag is shown at once, but LoadAsync replaces it with what the
            // server reports.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                _threadId = parameters.GetValue<int>(NavigationParameterKeys.ThreadId);
                ThreadAdminView = parameters.GetValue<bool>(NavigationParameterKeys.IsAdmin);
                Title = LocalizationService.Translate("Participants");
                await LoadAsync();
                return;
            }

            // First step: the actions popup returned Remove, and the title of the confirmation
            // popup depends on which removal kind was recorded.
            if (parameters.TryGetValue(NavigationParameterKeys.Remove, out bool remove) && remove && _selectedParticipant != null)
            {
                await _popupNavigationService.NavigateAsync(NavigationRoutes.MessageParticipantRemovePopup, new NavigationParameters
                {
                    { NavigationParameterKeys.Title, LocalizationService.Translate(_removeAdmin ? "RemoveAsAdmin" : "RemoveFromChat") },
                    { NavigationParameterKeys.Message, _selectedParticipant.User.Name }
                });
            }

            // Second step: the confirmation popup returned Confirmed. These checks don't exclude
            // each other, so one navigation may pass more than one of them.
            if (parameters.TryGetValue(NavigationParameterKeys.Confirmed, out bool confirmed) && confirmed)
            {
                await RemoveAsync();
            }

            // Add screens ask for a reload after they changed the participants or admins.
            if (parameters.TryGetValue(NavigationParameterKeys.NeedsRefresh, out bool needsRefresh) && needsRefresh)
            {
                _participantsChanged = true;
                await LoadAsync();
            }
        }

        public async Task<bool> OnBackButtonPress()
        {
            // Returning true handles the back press here, so it goes through the override below
            // and carries the flags.
            await NavigateBackAsync();
            return true;
        }

        public override Task NavigateBackAsync(INavigationParameters parameters = null)
        {
            // Parameters from the caller are kept, and the two flags are added to them.
            parameters ??= new NavigationParameters();
            parameters.Add(NavigationParameterKeys.ParticipantsChanged, _participantsChanged);
            parameters.Add(NavigationParameterKeys.IsAdmin, ThreadAdminView);
            return base.NavigateBackAsync(parameters);
        }

        protected override async Task RefreshAsync()
        {
            IsRefreshing = true;
            await LoadAsync();
            IsRefreshing = false;
        }

        private async Task LoadAsync()
        {
            IsBusy = true;
            var result = await _messageThreadService.GetAllParticipantsAsync(_threadId, GetCancellationToken(nameof(LoadAsync)));
            if (result.IsSuccess && result.Data != null)
            {
                // Recomputed from the server: the user is an admin only if their own entry has
                // IsThreadAdmin. A user who loses admin rights elsewhere loses the tabs on the
                // next load.
                ThreadAdminView = result.Data.Any(x => x.Id == _userContext.Id && x.IsThreadAdmin);
                _participants.Clear();
                // Cells get the admin view only when the user is an admin, and never on the user's
                // own cell.
                _participants.AddRange(result.Data.Select(user => new MessageThreadParticipantCell
                {
                    User = user,
                    IsViewedByThreadAdmin = ThreadAdminView && user.Id != _userContext.Id
                }));
                // Filters the new list with the current search text.
                Filter();
            }

            // A failed load keeps the old list and shows nothing.
            IsBusy = false;
        }

        private void Filter()
        {
            // A blank search keeps everyone; otherwise it matches names containing the text,
            // ignoring case, so "an" matches "Ann" and "Dana". A null name never matches a search
            // that isn't blank.
            var matching = _participants.Where(x => string.IsNullOrWhiteSpace(SearchItemsText)
                || x.User.Name?.IndexOf(SearchItemsText, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            MessageThreadParticipantsFiltered.ReplaceRange(matching);
            // The admins subset is taken from the same matches, so the search applies to both
            // tabs.
            MessageThreadAdminsFiltered.ReplaceRange(matching.Where(x => x.User.IsThreadAdmin));
        }

        private async Task RemoveAsync()
        {
            // Taking the selection and clearing it first means a second Confirmed without a new
            // selection does nothing.
            var participant = _selectedParticipant;
            _selectedParticipant = null;
            if (participant == null)
            {
                return;
            }

            IsBusy = true;
            var token = GetCancellationToken(nameof(RemoveAsync));
            var result = _removeAdmin
                ? await _messageThreadService.RemoveAdminAsync(participant.User.Id, _threadId, token)
                : await _messageThreadService.RemoveParticipantAsync(participant.User.Id, _threadId, token);
            IsBusy = false;

            // Success reloads and records the change; failure shows the result's errors in the
            // error popup.
            if (result.IsSuccess)
            {
                _participantsChanged = true;
                await LoadAsync();
            }
            else
            {
                await _popupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup, new NavigationParameters
                {
                    { NavigationParameterKeys.Messages, result.Errors }
                });
            }
        }
    }
}
