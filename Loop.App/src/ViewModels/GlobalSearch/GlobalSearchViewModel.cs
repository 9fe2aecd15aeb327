/*
 * Runs a quick search over all searchable types for the trimmed search term, puts the results in
 * Results, and opens a chosen result by its type. GetItemsAsync clears the results when the term
 * is blank. A failed search leaves the previous results in place, and IsEmpty is worked out from
 * whatever Results then holds. OpenResultAsync sends groups and pages to their newsfeeds and shows
 * an error popup for a profile flagged as blocked. Any other result opens as a user profile.
 */
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Search;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.GlobalSearch
{
    /// <summary>
    /// Searches people, groups and pages as the user types; a result opens the person's profile,
    /// the group or the page. A person the user has blocked is not opened: the error popup says so.
    /// </summary>
    public class GlobalSearchViewModel : BaseCollectionViewModel
    {
        private readonly IQuickSearchService _quickSearchService;
        private readonly IPopupNavigationService _popupNavigationService;
        private IAsyncCommand<ApiSearchSummary> _openResultCommand;

        public GlobalSearchViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IQuickSearchService quickSearchService,
            IPopupNavigationService popupNavigationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _quickSearchService = quickSearchService;
            _popupNavigationService = popupNavigationService;
        }

        /// <summary>
        /// The collection is kept for the view's lifetime and refilled in one ReplaceRange call
        /// rather than item by item.
        /// </summary>
        public ObservableRangeCollection<ApiSearchSummary> Results { get; } = new ObservableRangeCollection<ApiSearchSummary>();

        public IAsyncCommand<ApiSearchSummary> OpenResultCommand => _openResultCommand ??= new AsyncCommand<ApiSearchSummary>(
            OpenResultAsync, _ => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Searches for the text typed; no text clears the results.
        /// </summary>
        protected override async Task GetItemsAsync(bool refresh = false)
        {
            // Whitespace counts as blank, so "   " clears the list without a search.
            if (string.IsNullOrWhiteSpace(SearchTerm))
            {
                Results.Clear();
                // IsEmpty is set to false here even though Results is empty; it becomes true only
                // after a search that leaves Results with nothing.
                IsEmpty = false;
                return;
            }

            IsBusy = true;
            // The term is trimmed first, so "  ann " is searched as "ann".
            var results = await _quickSearchService.QuickSearchAsync(SearchTerm.Trim(), LuceneSearchableType.All, GetCancellationToken(nameof(GetItemsAsync)));
            if (results.IsSuccess)
            {
                // A success with null Data empties the list, since it is replaced with an empty
                // sequence.
                Results.ReplaceRange(results.Data ?? Enumerable.Empty<ApiSearchSummary>());
            }

            // On a failed search, Results still holds the last results, and IsEmpty follows those.
            IsEmpty = !Results.Any();
            IsBusy = false;
        }

        private Task OpenResultAsync(ApiSearchSummary result)
        {
            switch (result.ResultType)
            {
                case LuceneSearchableType.Group:
                    return NavigateAsync(NavigationRoutes.GroupNewsfeed, new NavigationParameters { { NavigationParameterKeys.SelectedGroupId, result.Id } });
                case LuceneSearchableType.Page:
                    return NavigateAsync(NavigationRoutes.PageNewsfeed, new NavigationParameters { { NavigationParameterKeys.SelectedPageId, result.Id } });
                // Cases are tried in order: a blocked profile shows the popup, while an unblocked
                // profile or any type not listed falls to default.
                case LuceneSearchableType.Profile when result.CurrentUserIsBlocked:
                    // Goes through the popup service rather than NavigateAsync, with BlockPerson
                    // set to true and the translated message.
                    return _popupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup, new NavigationParameters
                    {
                        { NavigationParameterKeys.BlockPerson, true },
                        { NavigationParameterKeys.Message, LocalizationService.Translate("YouHaveBlockedThisPerson") }
                    });
                default:
                    // Default opens a user profile by result.Id, whatever type the result has.
                    return NavigateAsync(NavigationRoutes.UserProfile, new NavigationParameters { { NavigationParameterKeys.UserProfileId, result.Id } });
            }
        }
    }
}
