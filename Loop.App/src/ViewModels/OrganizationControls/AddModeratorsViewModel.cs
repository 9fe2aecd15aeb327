/*
 * Lets a user pick users of one customer who are not on the abuse report team and add them to it
 * in one save. A new navigation takes the customer id from the Id parameter and loads the first
 * page. Pages are appended or replaced in Moderators, and each load re-flags users already in
 * SelectedModerators. Row taps and badge taps toggle users in SelectedModerators, and RefreshList
 * mirrors this onto each row's IsSelected flag. Saving posts the ids to
 * AddAbuseReportTeamMemberList and, on success, returns with NeedsRefresh set.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Input;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Exceptions;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.AdminPanel;
using Loop.Core.Social.Dto;
using Loop.Core.Users;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;
using Xamarin.Forms;

namespace Loop.App.ViewModels.OrganizationControls
{
    public class AddModeratorsViewModel : BaseCollectionViewModel
    {
        /// <summary>
        /// Set to true only by a successful save and sent back as NeedsRefresh.
        /// </summary>
        bool _shouldUpdate;
        ObservableRangeCollection<UserProfileSummary> _moderators;
        /// <summary>
        /// Kept apart from Moderators, so clearing the list for a search leaves the picks intact.
        /// </summary>
        ObservableRangeCollection<UserProfileSummary> _selectedModerators;
        int _selectedCustomerId;
        IAsyncCommand _saveCommand;

        private readonly IAdminPanelService _adminPanelService;

        public AddModeratorsViewModel(INavigationService navigationService, ILocalizationService localizationService,
            IConnectivityService connectivityService, ICancellationTokenManager cancellationTokenManager,
            IAdminPanelService adminPanelService)
                : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _adminPanelService = adminPanelService;
            Moderators = new ObservableRangeCollection<UserProfileSummary>();
            SelectedModerators = new ObservableRangeCollection<UserProfileSummary>();

            // Registered under the same name that OnSavePressedAsync later passes to
            // GetCancellationToken.
            CancellationTokenManager.AddCancellationToken("OnSavePressedAsync");
        }

        public bool SetYellowBackground => true;

        public ObservableRangeCollection<UserProfileSummary> SelectedModerators
        {
            get => _selectedModerators;
            set => SetProperty(ref _selectedModerators, value);
        }

        public ObservableRangeCollection<UserProfileSummary> Moderators
        {
            get => _moderators;
            set => SetProperty(ref _moderators, value);
        }

        public int SelectedCustomerId
        {
            get => _selectedCustomerId;
            set => SetProperty(ref _selectedCustomerId, value);
        }

        // User Badge do not support onpropertychanged
        public ICommand SelectModeratorCommand => new Command<UserProfileSummary>(SelectModerator);
        // User Badge do not support onpropertychanged
        public ICommand UserBadgeSelectedCommand => new Command<int>(OnBadgePressed);

        /// <summary>
        /// Created lazily once. Any() == true turns a null collection into false, so the command
        /// needs at least one pick, no busy state and CanNavigate. Because changing the
        /// collection's contents does not raise SelectedModerators, the helpers raise it by name so
        /// this check runs again.
        /// </summary>
        public IAsyncCommand SaveCommand => _saveCommand ?? (_saveCommand = new AsyncCommand(async () =>
                                                        {
                                                            await OnSavePressedAsync();
                                                        }, () =>
                                                            !IsBusy && CanNavigate && SelectedModerators?.Any() == true).ObservesProperty(() => IsBusy)
                                                                            .ObservesProperty(() => CanNavigate)
                                                                                  .ObservesProperty(() => SelectedModerators));

        #region --- Overrides ---

        /// <summary>
        /// Loading happens only on a fresh navigation; returning to the page keeps its state.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            var mode = parameters.GetNavigationMode();

            // This is a fresh navigation; The view-model has been created as part of user navigation.
            if (mode == NavigationMode.New)
            {
                SelectedCustomerId = parameters.GetValue<int>(NavigationParameterKeys.Id);
                await GetItemsAsync();
            }
        }

        /// <summary>
        /// The caller's parameters are discarded in favour of NeedsRefresh from _shouldUpdate.
        /// </summary>
        public override Task NavigateBackAsync(INavigationParameters parameters = null)
        {
            return base.NavigateBackAsync(ShouldUpdateOnNavigateBack());
        }

        protected override async Task RefreshAsync()
        {
            // The picks are dropped before reloading, so no row is re-flagged from an earlier
            // selection.
            SelectedModerators.Clear();
            await base.RefreshAsync();
        }

        public async override Task SearchItemsAsync(string text)
        {
            // Only the result list is cleared; picks survive and are re-flagged if they reappear
            // in the new results.
            Moderators.Clear();
            await base.SearchItemsAsync(text);
        }

        #endregion

        #region --- API ---

        /// <summary>
        /// A refresh replaces the list with the fetched page, and any other call appends to it.
        /// </summary>
        protected override async Task GetItemsAsync(bool refresh = false)
        {
            IsBusy = true;
            // The service is asked for users flagged NonAbuseReportTeam, one page of
            // NumberOfItemsToFetch after NumberOfItemsToSkip rows, filtered by SearchTerm.
            var result = await _adminPanelService.GetUsers(SelectedCustomerId, new UserSearchOptions
            {
                NonAbuseReportTeam = true,
                Take = NumberOfItemsToFetch
            }, NumberOfItemsToSkip, SearchTerm, GetCancellationToken("GetItemsAsync"));
            if (result.IsSuccess && result.Data != null)
            {
                if (refresh)
                {
                    Moderators.ReplaceRange(result.Data.Items);
                }
                else
                {
                    Moderators.AddRange(result.Data.Items, NotifyCollectionChangedAction.Add);
                }

                // Newly fetched rows are flagged for each user already picked.
                foreach (var item in SelectedModerators)
                {
                    RefreshList(item.Id, true);
                }

                SetRemainingItemsThreshold(result.Data.Items);
            }
            else
            {
                // Unauthorized sends the app back three pages with the Unauthorized flag; other
                // errors keep the current list.
                if (result.Exception is RestApiException exc && exc.HttpStatusCode == HttpStatusCode.Unauthorized)
                {
                    var navParams = new NavigationParameters
                    {
                        { NavigationParameterKeys.Unauthorized, true }
                    };
                    await NavigationService.NavigateAsync(NavigationRoutes.GoBackThreePages, navParams);
                }
            }

            // For example, after loading pages of 20 and 7 rows the skip becomes 27; it is set
            // even when the call failed.
            NumberOfItemsToSkip = Moderators.Count;
            IsEmpty = !Moderators.Any();
            IsBusy = false;
        }

        #endregion

        #region --- Private helpers  ---

        private INavigationParameters ShouldUpdateOnNavigateBack()
        {
            var parameters = new NavigationParameters
            {
                { NavigationParameterKeys.NeedsRefresh, (_shouldUpdate) }
            };

            return parameters;
        }

        void OnBadgePressed(int id)
        {
            // A badge for an id that is not picked gives null here, and Remove then changes
            // nothing.
            SelectedModerators.Remove(SelectedModerators.FirstOrDefault(x => x.Id == id));
            RefreshList(id, false);
        }

        void SelectModerator(UserProfileSummary item)
        {
            // Matching by Id lets a different instance of the same user toggle an existing pick.
            if (SelectedModerators.Any(x => x.Id == item.Id))
            {
                SelectedModerators.Remove(SelectedModerators.FirstOrDefault(x => x.Id == item.Id));
                RefreshList(item.Id, false);
            }
            else
            {
                SelectedModerators.Add(item);
                RefreshList(item.Id, true);
            }
        }

        async Task OnSavePressedAsync()
        {
            IsBusy = true;
            // A copy is needed because the success loop removes items from SelectedModerators.
            var ids = SelectedModerators.Select(x => x.Id).ToList();

            if (ids.Count == 0)
            {
                return;
            }

            var result = await _adminPanelService.AddAbuseReportTeamMemberList(SelectedCustomerId, ids,
                GetCancellationToken("OnSavePressedAsync"));
            // Success needs both the call result and its payload flag; a missing payload is
            // treated as failure.
            if (result.IsSuccess && result.Data?.IsSuccess == true)
            {
                // Added users leave both lists, then the page goes back with NeedsRefresh true.
                foreach (var id in ids)
                {
                    Moderators.Remove(Moderators.FirstOrDefault(x => x.Id == id));
                    SelectedModerators.Remove(SelectedModerators.FirstOrDefault(x => x.Id == id));
                }
                _shouldUpdate = true;
                await NavigateBackAsync();
            }
            else
            {
                if (result.Exception is RestApiException exc && exc.HttpStatusCode == HttpStatusCode.Unauthorized)
                {
                    var navParams = new NavigationParameters
                    {
                        { NavigationParameterKeys.Unauthorized, true }
                    };
                    await NavigationService.NavigateAsync(NavigationRoutes.GoBackThreePages, navParams);
                }
            }

            RaisePropertyChanged("SelectedModerators");
            IsBusy = false;
        }

        /// <summary>
        /// Updates the matching row's IsSelected flag if that user is loaded; the property change
        /// is raised either way.
        /// </summary>
        void RefreshList(int id, bool isSelected)
        {
            var found = Moderators.FirstOrDefault(x => x.Id == id);
            if (found != null)
            {
                found.IsSelected = isSelected;
                // Reassigning the item at its own index raises a replace notification, so bound
                // views redraw that row.
                Moderators[Moderators.IndexOf(found)] = found;
            }
            RaisePropertyChanged("SelectedModerators");
        }

        #endregion
    }
}
