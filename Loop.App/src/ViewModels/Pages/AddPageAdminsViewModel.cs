/*
 * Lets the user pick page administrators from a paged, searchable list of suggested users and
 * hands the picks back to the previous screen. OnNavigatedTo reads the navigation parameters: the
 * customer ids or the page id, the existing-page flag, the earlier selection and the current
 * admins. It then loads the first page. GetItemsAsync wraps each suggested user in an AdminCell
 * and re-marks any cell whose user is already in SelectedAdmins. SelectAdmin and OnBadgePressed
 * keep the shown cells' IsSelected flags and SelectedAdmins in step. NextCommand appends the
 * selection to the current admins and navigates back with the combined list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Loop.App.Mvvm;
using Loop.App.Models.Pages;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Social.UserSelection;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;
using Xamarin.Forms;
using AutomationProperties = Loop.App.Utilities.AutomationProperties;

namespace Loop.App.ViewModels.Pages
{
    public class AddPageAdminsViewModel : BaseCollectionViewModel
    {
        #region -- Private helpers --

        private readonly IUserSelectionService _userSelectionService;

        /// <summary>
        /// Admins handed in by the caller. SaveAdmins appends the new selection to these before
        /// navigating back.
        /// </summary>
        private readonly ObservableRangeCollection<AdminCell> _currentAdmins;
        /// <summary>
        /// Used only when _addAdminsForExistingPage is true; otherwise _customerIds picks the users
        /// to suggest.
        /// </summary>
        private int _pageId;
        private bool _addAdminsForExistingPage;
        private int[] _customerIds;
        private string _acceptButtonTitle;

        private ObservableRangeCollection<AdminCell> _admins;
        private ObservableRangeCollection<AdminCell> _selectedAdmins;

        #endregion

        #region -- Constructor --

        public AddPageAdminsViewModel(INavigationService navigationService,
                                  ILocalizationService localizationService,
                                  IConnectivityService connectivityService,
                                  ICancellationTokenManager cancellationTokenManager,
                                  IUserSelectionService userSelectionService)
            : base(navigationService,
                          localizationService,
                          connectivityService,
                          cancellationTokenManager)
        {
            _userSelectionService = userSelectionService;
            SelectedAdmins = new ObservableRangeCollection<AdminCell>();
            Admins = new ObservableRangeCollection<AdminCell>();
            _currentAdmins = new ObservableRangeCollection<AdminCell>();
        }

        #endregion

        #region -- Public Properties --

        public string AcceptButtonTitle
        {
            get => _acceptButtonTitle;
            set => SetProperty(ref _acceptButtonTitle, value);
        }
        public ObservableRangeCollection<AdminCell> Admins
        {
            get => _admins;
            set => SetProperty(ref _admins, value);
        }
        public ObservableRangeCollection<AdminCell> SelectedAdmins
        {
            get => _selectedAdmins;
            set => SetProperty(ref _selectedAdmins, value);
        }

        /// <summary>
        /// Removes a user from the selection by id. A new Command instance is built on each read of
        /// this property.
        /// </summary>
        public ICommand UserBadgeSelectedCommand => new Command<int>(OnBadgePressed);

        #region -- IAsyncCommand implementation --

        private IAsyncCommand _nextCommand;
        private IAsyncCommand<AdminCell> _selectAdminCommand;

        /// <summary>
        /// Created once on first read. It is enabled while CanNavigate is true and re-evaluated
        /// when CanNavigate changes.
        /// </summary>
        public IAsyncCommand NextCommand =>
            _nextCommand ?? (_nextCommand = new AsyncCommand(async () => await SaveAdmins(),
                                                             () => CanNavigate).ObservesProperty(() => CanNavigate));

        /// <summary>
        /// Disabled while IsBusy is true, which GetItemsAsync sets for the whole of a load that
        /// rewrites Admins.
        /// </summary>
        public IAsyncCommand<AdminCell> SelectAdminCommand =>
            _selectAdminCommand ?? (_selectAdminCommand = new
                                        AsyncCommand<AdminCell>(async (AdminCell item) => await SelectAdmin(item), (AdminCell item) => !IsBusy)
                                    .ObservesProperty(() => IsBusy));
        #endregion

        #endregion

        #region -- Overrides --

        public async override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.TryGetValue(NavigationParameterKeys.SelectedTrusts, out int[] customerIds))
            {
                _customerIds = customerIds;
            }

            if (parameters.TryGetValue(NavigationParameterKeys.SelectedPageId, out int pageId))
            {
                _pageId = pageId;
            }

            // The presence of the flag alone chooses "Done"; its value only sets the mode. Without
            // it the title is "Save" and _addAdminsForExistingPage keeps its current value, which
            // is false on a new instance.
            if (parameters.TryGetValue(NavigationParameterKeys.AddAdminsForExistingPage, out bool addAdminForExistingPage))
            {
                _addAdminsForExistingPage = addAdminForExistingPage;
                AcceptButtonTitle = LocalizationService.Translate("Done");
            }
            else
            {
                AcceptButtonTitle = LocalizationService.Translate("Save");
            }

            // A null or empty list is ignored, so the existing selection is kept rather than
            // cleared.
            if (parameters.TryGetValue(NavigationParameterKeys.SelectedAdmins, out List<AdminCell> selectedAdmins)
                && (selectedAdmins != null) && (selectedAdmins.Count > 0))
            {
                SelectedAdmins.ReplaceRange(selectedAdmins);
            }

            if (parameters.TryGetValue(NavigationParameterKeys.CurrentAdmins, out List<AdminCell> currentAdmins)
                && (currentAdmins != null) && (currentAdmins.Count > 0))
            {
                _currentAdmins.ReplaceRange(currentAdmins);
            }

            // Called with refresh false, so the first page is appended to Admins.
            await GetItemsAsync();
        }

        /// <summary>
        /// The selection is dropped before the base refresh, so a refresh loses every pick made so
        /// far.
        /// </summary>
        protected async override Task RefreshAsync()
        {
            SelectedAdmins.Clear();
            await base.RefreshAsync();
        }

        public async override Task SearchItemsAsync(string text)
        {
            // Clears the shown cells so search results do not mix with the previous list.
            // SelectedAdmins is kept, and GetItemsAsync re-marks the matching cells.
            Admins.Clear();
            await base.SearchItemsAsync(text);
        }

        protected async override Task GetItemsAsync(bool refresh = false)
        {
            IsBusy = true;

            // The mode flag picks the overload: suggestions for the given page id, or for the
            // selected customer ids. Both overloads page with SearchTerm, NumberOfItemsToSkip and
            // NumberOfItemsToFetch.
            var request =
                _addAdminsForExistingPage
                    ? await _userSelectionService.SuggestAllUsersAsync(
                        _pageId,
                        SearchTerm,
                        NumberOfItemsToSkip,
                        NumberOfItemsToFetch,
                        GetCancellationToken(nameof(GetItemsAsync)))
                    : await _userSelectionService.SuggestAllUsersAsync(
                        _customerIds,
                        SearchTerm,
                        NumberOfItemsToSkip,
                        NumberOfItemsToFetch,
                        GetCancellationToken(nameof(GetItemsAsync)));

            // On failure or null data Admins is left as it is, but the skip count and IsEmpty
            // below are still recomputed.
            if (request.IsSuccess && request.Data != null)
            {
                if (refresh)
                {
                    // A refresh replaces the list. Otherwise the new page is appended after the
                    // cells already loaded.
                    Admins.ReplaceRange(request.Data
                                                    .Users
                                                    .Select(x => new AdminCell
                                                    {
                                                        User = x,
                                                        AutomationName = $"{AutomationProperties.UserName}: {x.Name} , {AutomationProperties.IsSelected}: {false}"
                                                    }));
                }
                else
                {
                    Admins.AddRange(request.Data
                            .Users
                            .Select(x => new AdminCell
                            {
                                User = x,
                                AutomationName = $"{AutomationProperties.UserName}: {x.Name} , {AutomationProperties.IsSelected}: {false}"
                            }), System.Collections.Specialized.NotifyCollectionChangedAction.Add);
                }

                // Selected cells may be other instances from earlier pages or searches, so
                // matching is done by User.Id. For example, if user 7 was picked and a later page
                // contains user 7, that new cell is shown as selected.
                foreach (var user in SelectedAdmins)
                {
                    if (Admins.Any(mn => mn.User.Id == user.User.Id))
                    {
                        Admins.First(mn => mn.User.Id == user.User.Id).IsSelected = true;
                    }
                }

                SetRemainingItemsThreshold(request.Data?.Users);
            }

            // The next page starts after everything loaded so far. With 20 cells shown, the next
            // request skips 20.
            NumberOfItemsToSkip = Admins.Count;
            IsEmpty = !Admins.Any();
            IsBusy = false;
        }

        #endregion

        #region -- Private Helpers helpers --

        /// <summary>
        /// Removes the user with this id from the selection. It then clears the flag on the visible
        /// cell with that id, if the list currently shows one.
        /// </summary>
        private void OnBadgePressed(int id)
        {
            SelectedAdmins.Remove(SelectedAdmins.FirstOrDefault(x => x.User.Id == id));

            var shownCell = Admins.FirstOrDefault(x => x.User.Id == id);
            if (shownCell != null)
            {
                shownCell.IsSelected = false;
            }
        }

        /// <summary>
        /// Toggles the cell. Deselection goes through OnBadgePressed by id, because the entry in
        /// SelectedAdmins can be a different instance from the cell tapped after a reload.
        /// </summary>
        private Task SelectAdmin(AdminCell cell)
        {
            cell.IsSelected = !cell.IsSelected;

            if (cell.IsSelected)
            {
                SelectedAdmins.Add(cell);
            }
            else
            {
                OnBadgePressed(cell.User.Id);
            }

            // Completes synchronously; the Task return only fits the async command.
            return Task.CompletedTask;
        }

        private async Task SaveAdmins()
        {
            // The selection is appended without removing users already present in the current
            // admins.
            _currentAdmins.AddRange(SelectedAdmins);

            var parameters = new NavigationParameters
                {
                    { NavigationParameterKeys.SelectedAdmins, _currentAdmins.ToList() }
                };

            await NavigateBackAsync(parameters);
        }

        #endregion
    }
}
