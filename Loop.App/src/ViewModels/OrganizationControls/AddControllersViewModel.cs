/*
 * Lets a user pick non-admin users of one customer and add them all as admins in a single save. On
 * a new navigation the customer id comes from the Id parameter and the first page of users is
 * loaded. GetItemsAsync pages through the service using the inherited skip and fetch counters, and
 * after each load it re-marks every user already in SelectedControllers. Tapping a row or a badge
 * toggles that user in SelectedControllers, and RefreshList mirrors the change onto the matching
 * row's IsSelected flag. Saving sends the selected ids to AddAdminList and, on success, goes back
 * with NeedsRefresh set.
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
    public class AddControllersViewModel : BaseCollectionViewModel
    {
        /// <summary>
        /// Becomes true only after a successful save and is passed back to the previous page as
        /// NeedsRefresh.
        /// </summary>
        bool _shouldUpdate;
        ObservableRangeCollection<UserProfileSummary> _controllers;
        /// <summary>
        /// Picks are kept apart from Controllers, so a search that clears the list does not drop
        /// them.
        /// </summary>
        ObservableRangeCollection<UserProfileSummary> _selectedControllers;
        int _selectedCustomerId;
        IAsyncCommand _saveCommand;

        private readonly IAdminPanelService _adminPanelService;

        public AddControllersViewModel(INavigationService navigationService, ILocalizationService localizationService,
            IConnectivityService connectivityService, ICancellationTokenManager cancellationTokenManager, IAdminPanelService adminPanelService)
                : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _adminPanelService = adminPanelService;
            Controllers = new ObservableRangeCollection<UserProfileSummary>();
            SelectedControllers = new ObservableRangeCollection<UserProfileSummary>();

            // The name must match the one passed to GetCancellationToken in OnSavePressedAsync.
            CancellationTokenManager.AddCancellationToken("OnSavePressedAsync");
        }

        public ObservableRangeCollection<UserProfileSummary> SelectedControllers
        {
            get => _selectedControllers;
            set => SetProperty(ref _selectedControllers, value);
        }

        public ObservableRangeCollection<UserProfileSummary> Controllers
        {
            get => _controllers;
            set => SetProperty(ref _controllers, value);
        }

        public int SelectedCustomerId
        {
            get => _selectedCustomerId;
            set => SetProperty(ref _selectedCustomerId, value);
        }

        // User Badge do not support onpropertychanged
        public ICommand SelectControllerCommand => new Command<UserProfileSummary>(SelectController);
        // User Badge do not support onpropertychanged
        public ICommand UserBadgeSelectedCommand => new Command<int>(OnBadgePressed);

        /// <summary>
        /// Built once on first access. It is enabled only when not busy, navigation is allowed and
        /// at least one user is picked; a null collection makes the comparison false. Adding to the
        /// collection does not raise a change for the SelectedControllers property, so RefreshList
        /// and the save path raise it by name to make this command re-check its state.
        /// </summary>
        public IAsyncCommand SaveCommand => _saveCommand ?? (_saveCommand = new AsyncCommand(async () =>
                                                        {
                                                            await OnSavePressedAsync();
                                                        }, () =>
                                                            !IsBusy
                                                            && CanNavigate
                                                            && SelectedControllers?.Count > 0).ObservesProperty(() => IsBusy)
                                                                                              .ObservesProperty(() => CanNavigate)
                                                                                              .ObservesProperty(() => SelectedControllers));

        #region --- Overrides ---

        /// <summary>
        /// Only a fresh navigation loads data, so coming back to this page keeps the current lists
        /// and customer id.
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
        /// Any parameters from the caller are ignored, and NeedsRefresh is sent from _shouldUpdate
        /// instead.
        /// </summary>
        public override Task NavigateBackAsync(INavigationParameters parameters = null)
        {
            return base.NavigateBackAsync(ShouldUpdateOnNavigateBack());
        }

        /// <summary>
        /// The selection is cleared first, so reloaded rows are not re-marked from old picks.
        /// </summary>
        protected override async Task RefreshAsync()
        {
            SelectedControllers.Clear();
            await base.RefreshAsync();
        }

        public async override Task SearchItemsAsync(string text)
        {
            // Only the list is emptied, and picks stay; a picked user is marked again if the new
            // results contain them.
            Controllers.Clear();
            await base.SearchItemsAsync(text);
        }

        #endregion

        #region --- API ---

        /// <summary>
        /// When refresh is true the loaded page replaces the list; otherwise it is appended for
        /// incremental loading.
        /// </summary>
        protected override async Task GetItemsAsync(bool refresh = false)
        {
            IsBusy = true;

            // For example, with NumberOfItemsToFetch at 20 and 20 rows already loaded, the skip is
            // 20 and the next 20 matching users are requested.
            var result = await _adminPanelService.GetUsers(SelectedCustomerId, new UserSearchOptions
            {
                NonAdmin = true,
                Take = NumberOfItemsToFetch
            }, NumberOfItemsToSkip, SearchTerm, GetCancellationToken("GetItemsAsync"));
            if (result.IsSuccess && result.Data != null)
            {
                if (refresh)
                {
                    Controllers.ReplaceRange(result.Data.Items);
                }
                else
                {
                    Controllers.AddRange(result.Data.Items, NotifyCollectionChangedAction.Add);
                }

                // Fetched rows are marked for every user already picked, so a selection survives
                // paging and searches.
                foreach (var item in SelectedControllers)
                {
                    RefreshList(item.Id, true);
                }

                SetRemainingItemsThreshold(result.Data.Items);
            }
            else
            {
                // On Unauthorized the app goes back three pages with the Unauthorized flag; other
                // failures leave the list as it was.
                if (result.Exception is RestApiException exc && exc.HttpStatusCode == HttpStatusCode.Unauthorized)
                {
                    var navParams = new NavigationParameters
                    {
                        { NavigationParameterKeys.Unauthorized, true }
                    };
                    await NavigationService.NavigateAsync(NavigationRoutes.GoBackThreePages, navParams);
                }
            }

            // Runs after success or failure, so the next page always starts after the rows
            // actually shown.
            NumberOfItemsToSkip = Controllers.Count;
            IsEmpty = !Controllers.Any();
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
            // If the id is not picked, FirstOrDefault yields null and Remove finds nothing to take
            // out.
            SelectedControllers.Remove(SelectedControllers.FirstOrDefault(x => x.Id == id));
            RefreshList(id, false);
        }

        void SelectController(UserProfileSummary item)
        {
            // Users are matched by Id rather than by reference, so a re-fetched copy of a picked
            // user still toggles off.
            if (SelectedControllers.Any(x => x.Id == item.Id))
            {
                SelectedControllers.Remove(SelectedControllers.FirstOrDefault(x => x.Id == item.Id));
                RefreshList(item.Id, false);
            }
            else
            {
                SelectedControllers.Add(item);
                RefreshList(item.Id, true);
            }
        }

        async Task OnSavePressedAsync()
        {
            IsBusy = true;

            // The ids are copied to a list because the loop below removes items from
            // SelectedControllers.
            var ids = SelectedControllers.Select(x => x.Id).ToList();
            if (ids.Count == 0)
            {
                return;
            }

            var result = await _adminPanelService.AddAdminList(SelectedCustomerId, ids,
                GetCancellationToken("OnSavePressedAsync"));
            // Both the call and its payload must report success; a null payload counts as failure.
            if (result.IsSuccess && result.Data?.IsSuccess == true)
            {
                // Saved users are dropped from both lists before the page goes back with
                // NeedsRefresh true.
                foreach (var id in ids)
                {
                    Controllers.Remove(Controllers.FirstOrDefault(x => x.Id == id));
                    SelectedControllers.Remove(SelectedControllers.FirstOrDefault(x => x.Id == id));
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

            RaisePropertyChanged("SelectedControllers");
            IsBusy = false;
        }

        /// <summary>
        /// Syncs one row's IsSelected flag with the selection; ids that are not in the loaded list
        /// only trigger the property change.
        /// </summary>
        void RefreshList(int id, bool isSelected)
        {
            var found = Controllers.FirstOrDefault(x => x.Id == id);
            if (found != null)
            {
                found.IsSelected = isSelected;
                // Writing the same item back to its index raises a replace notification, so bound
                // views redraw the row.
                Controllers[Controllers.IndexOf(found)] = found;
            }
            RaisePropertyChanged("SelectedControllers");
        }

        #endregion
    }
}
