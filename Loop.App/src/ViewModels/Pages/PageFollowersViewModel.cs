/*
 * Shows a page's followers, fetched in pages through the base collection's skip and search state,
 * and its admins, which are loaded in full and filtered locally. Admin changes are written by
 * re-saving the whole page with a new list of admin Ids. A list returned from the add-admins
 * screen is saved as given, and a confirmed remove saves the current admins minus the one tapped.
 * After each save the admins are reloaded. The page Id and the viewer's admin flag come from the
 * first navigation and decide whether the add button and the remove popup are offered.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Models.Pages;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.App.ViewModels.Groups;
using Loop.Core.Abstractions;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Pages;
using Loop.Core.Social.Pages.EditPage;
using Loop.Core.Users;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Pages
{
    /// <summary>
    /// A page's followers and its admins, on two tabs. A page admin adds admins on their own screen
    /// and removes one through its popup; the page is saved with the new admins. Another person's
    /// profile opens from the lists.
    /// </summary>
    public class PageFollowersViewModel : BaseCollectionViewModel
    {
        private int _pageId;
        private bool _isAdmin;
        private int _selectedTab;
        /// <summary>
        /// Starts at -1 and is set to 1 only while the last successful fetch reported that more
        /// followers can be fetched.
        /// </summary>
        private int _remainingFollowersThreshold = -1;
        /// <summary>
        /// The admin whose remove popup was opened last; read when that popup returns with Remove
        /// set.
        /// </summary>
        private AdminCell _selectedAdmin;
        /// <summary>
        /// Every admin from the last load, unfiltered; Admins shows the search-filtered view of it,
        /// and saves are computed from it.
        /// </summary>
        private List<AdminCell> _allAdmins = new List<AdminCell>();
        private ObservableRangeCollection<AdminCell> _followers = new ObservableRangeCollection<AdminCell>();
        private ObservableRangeCollection<AdminCell> _admins = new ObservableRangeCollection<AdminCell>();
        private IAsyncCommand _addCommand;
        private IAsyncCommand<AdminCell> _selectFollowerCommand;
        private IAsyncCommand<string> _searchAdminsCommand;
        private readonly IPagesService _pagesService;
        private readonly IEditPageService _editPageService;
        private readonly IUserContext _userContext;
        private readonly IPopupNavigationService _popupNavigationService;

        public PageFollowersViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IPagesService pagesService,
            IEditPageService editPageService,
            IUserContext userContext,
            IPopupNavigationService popupNavigationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _pagesService = pagesService;
            _editPageService = editPageService;
            _userContext = userContext;
            _popupNavigationService = popupNavigationService;
            // Each loader and the save get their own token name, fetched again by these names
            // inside the methods.
            CancellationTokenManager.AddCancellationTokens(nameof(GetItemsAsync), nameof(LoadAdminsAsync), nameof(SaveAdminsAsync));
        }

        public ObservableRangeCollection<AdminCell> Followers
        {
            get => _followers;
            set => SetProperty(ref _followers, value);
        }

        public ObservableRangeCollection<AdminCell> Admins
        {
            get => _admins;
            set => SetProperty(ref _admins, value);
        }

        /// <summary>
        /// 0 shows the followers, 1 the admins.
        /// </summary>
        public int SelectedTab
        {
            get => _selectedTab;
            set
            {
                SetProperty(ref _selectedTab, value);
                RaisePropertyChanged(nameof(AdminsTabSelected));
                RaisePropertyChanged(nameof(ShowAddAdminsButton));
            }
        }

        public bool AdminsTabSelected => SelectedTab == 1;

        /// <summary>
        /// Only a viewer who came in as a page admin sees the add button, and only on the admins
        /// tab.
        /// </summary>
        public bool ShowAddAdminsButton => _isAdmin && AdminsTabSelected;

        public int RemainingFollowersThreshold
        {
            get => _remainingFollowersThreshold;
            set => SetProperty(ref _remainingFollowersThreshold, value);
        }

        public IAsyncCommand AddCommand => _addCommand ??= new AsyncCommand(
            AddAdminsAsync, () => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand<AdminCell> SelectFollowerCommand => _selectFollowerCommand ??= new AsyncCommand<AdminCell>(
            SelectFollowerAsync, _ => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// The admins are all loaded at once, so their search filters them here.
        /// </summary>
        public IAsyncCommand<string> SearchAdminsCommand => _searchAdminsCommand ??= new AsyncCommand<string>(text =>
        {
            // Example: the text " ann " matches any name containing "ann" in any case, such as
            // "Hannah". Blank text shows all admins, and admins without a name never match a
            // non-blank search.
            Admins.ReplaceRange(_allAdmins.Where(x => string.IsNullOrWhiteSpace(text)
                                                      || (x.User.Name?.IndexOf(text.Trim(), System.StringComparison.OrdinalIgnoreCase) ?? -1) >= 0));
            return Task.CompletedTask;
        });

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                _pageId = parameters.GetValue<int>(NavigationParameterKeys.SelectedPageId);
                _isAdmin = parameters.GetValue<bool>(NavigationParameterKeys.IsAdmin);
                // _isAdmin has no property notice of its own, so the button state is raised here.
                RaisePropertyChanged(nameof(ShowAddAdminsButton));
                await GetItemsAsync();
                await LoadAdminsAsync();
                return;
            }

            // Back from the add-admins screen: the returned list is saved as the full admin set,
            // not merged into the current one.
            if (parameters.TryGetValue(NavigationParameterKeys.SelectedAdmins, out List<AdminCell> admins) && admins != null)
            {
                await SaveAdminsAsync(admins.Select(x => x.User.Id));
            }

            if (parameters.GetValue<bool>(NavigationParameterKeys.Remove) && _selectedAdmin != null)
            {
                // The remove popup was confirmed: every current admin except the tapped one is
                // saved.
                await SaveAdminsAsync(_allAdmins.Where(x => x.User.Id != _selectedAdmin.User.Id).Select(x => x.User.Id));
            }
        }

        protected override async Task RefreshAsync()
        {
            // Admins aren't part of the base's paged list, so they are reloaded here after it.
            await base.RefreshAsync();
            await LoadAdminsAsync();
        }

        public override async Task SearchItemsAsync(string text)
        {
            // Cleared before the base search runs, so the list starts empty for the new term.
            Followers.Clear();
            await base.SearchItemsAsync(text);
        }

        protected override async Task GetItemsAsync(bool refresh = false)
        {
            IsBusy = true;
            // A null search term is sent as an empty string.
            var result = await _pagesService.GetWhoLikedPageAsync(_pageId, NumberOfItemsToSkip, NumberOfItemsToFetch, SearchTerm ?? string.Empty,
                GetCancellationToken(nameof(GetItemsAsync)));
            if (result.IsSuccess && result.Data?.Items != null)
            {
                var followers = result.Data.Items.Select(x => new AdminCell { User = x }).ToList();
                if (refresh)
                {
                    Followers.ReplaceRange(followers);
                }
                else
                {
                    Followers.AddRange(followers);
                }

                RemainingFollowersThreshold = result.Data.CanFetchMore ? 1 : -1;
            }

            // Skip follows the number of items held, so the next fetch starts after them, and a
            // failed fetch leaves it unchanged. Example: with 20 followers held, the next request
            // skips 20.
            NumberOfItemsToSkip = Followers.Count;
            IsEmpty = !Followers.Any();
            IsBusy = false;
        }

        private async Task LoadAdminsAsync()
        {
            var result = await _editPageService.GetPageAdminsAsync(_pageId, GetCancellationToken(nameof(LoadAdminsAsync)));
            if (result.IsSuccess && result.Data != null)
            {
                // The full list is kept for search and saves; the reload drops any search filter
                // that was on Admins.
                _allAdmins = result.Data.Select(x => new AdminCell { User = x }).ToList();
                Admins.ReplaceRange(_allAdmins);
            }
        }

        private async Task AddAdminsAsync()
        {
            // A copy of the current admins goes along under CurrentAdmins, with a flag marking the
            // page as one that already exists.
            await NavigateAsync(NavigationRoutes.AddPageAdmins, new NavigationParameters
            {
                { NavigationParameterKeys.SelectedPageId, _pageId },
                { NavigationParameterKeys.AddAdminsForExistingPage, true },
                { NavigationParameterKeys.CurrentAdmins, _allAdmins.ToList() }
            });
        }

        /// <summary>
        /// A page admin may remove another admin; anyone else opens the person's profile.
        /// </summary>
        private async Task SelectFollowerAsync(AdminCell cell)
        {
            // The viewer's own cell never opens the remove popup, so an admin can't remove
            // themselves here; it opens the profile instead.
            if (AdminsTabSelected && _isAdmin && cell.User.Id != _userContext.Id)
            {
                // Remembered so that the Remove answer handled in OnNavigatedTo knows whom to
                // drop.
                _selectedAdmin = cell;
                await _popupNavigationService.NavigateAsync(NavigationRoutes.PageRemoveAdminPopup, new NavigationParameters
                {
                    { NavigationParameterKeys.Title, cell.User.Name }
                });
            }
            else
            {
                await NavigateAsync(NavigationRoutes.UserProfile, new NavigationParameters
                {
                    { NavigationParameterKeys.UserProfileId, cell.User.Id }
                });
            }
        }

        /// <summary>
        /// The page is saved under its current name with the given admins, which are then reloaded.
        /// </summary>
        private async Task SaveAdminsAsync(IEnumerable<int> adminIds)
        {
            IsBusy = true;
            var token = GetCancellationToken(nameof(SaveAdminsAsync));
            // The current name is fetched so the edit keeps it; a failed read sends a null name.
            var settings = await _editPageService.GetPageSettingsAsync(_pageId, token);
            // Duplicate Ids are removed before sending; for example, [4, 7, 4] goes out as [4, 7].
            var result = await _editPageService.EditPageAsync(new EditPageDto
            {
                PageId = _pageId,
                PageName = settings.Data?.PageName,
                AdminUserIds = adminIds.Distinct().ToList()
            }, token);
            IsBusy = false;

            if (!result.IsSuccess)
            {
                await _popupNavigationService.ShowErrorsAsync(result.Errors);
            }

            // Reloaded whether or not the save worked, so the list shows what the server holds.
            await LoadAdminsAsync();
        }
    }
}
