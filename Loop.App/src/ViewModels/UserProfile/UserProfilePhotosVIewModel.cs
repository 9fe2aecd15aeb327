/*
 * Shows the gallery of the profile passed as ProfileId, filled on first arrival and then extended
 * a page at a time through GetItemsAsync. A tapped photo opens in UserProfilePhotoPopup, which
 * reads the URL from the Image parameter. IsBusy and IsEmpty are set around each fetch so the page
 * can show loading and empty states.
 */
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Social.UserProfiles;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.UserProfile
{
    /// <summary>
    /// The photos of a profile (ProfileId), loaded page by page; a tapped photo opens large.
    /// </summary>
    public class UserProfilePhotosVIewModel : BaseCollectionViewModel
    {
        private readonly IUserProfileService _userProfileService;
        private readonly IPopupNavigationService _popupNavigationService;
        private int _profileId;
        private IAsyncCommand<string> _openPhotoCommand;

        public UserProfilePhotosVIewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IUserProfileService userProfileService,
            IPopupNavigationService popupNavigationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _userProfileService = userProfileService;
            _popupNavigationService = popupNavigationService;
            Title = localizationService.Translate("Photos");
        }

        public ObservableRangeCollection<string> Photos { get; } = new ObservableRangeCollection<string>();

        /// <summary>
        /// The photo URL is passed as Image, the key UserProfilePhotoPopupViewModel reads into
        /// PhotoURL; the command is disabled while CanNavigate is false.
        /// </summary>
        public IAsyncCommand<string> OpenPhotoCommand => _openPhotoCommand ??= new AsyncCommand<string>(
            photo => _popupNavigationService.NavigateAsync(NavigationRoutes.UserProfilePhotoPopup,
                new NavigationParameters { { NavigationParameterKeys.Image, photo } }),
            _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // Only first arrival loads; returning from the photo popup keeps the list and its
            // scroll position.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                parameters.TryGetValue(NavigationParameterKeys.ProfileId, out _profileId);
                await GetItemsAsync(true);
            }
        }

        protected override async Task GetItemsAsync(bool refresh = false)
        {
            IsBusy = true;
            // A refresh starts again at page 0; otherwise the next page is worked out from what is
            // already loaded. For example, 40 photos with 20 fetched per page asks for page 2.
            var page = refresh ? 0 : Photos.Count / NumberOfItemsToFetch;
            var photos = await _userProfileService.GetGalleryAsync(_profileId, page, NumberOfItemsToFetch, GetCancellationToken(nameof(GetItemsAsync)));
            // A failed call or a missing list leaves Photos as it was.
            if (photos.IsSuccess && photos.Data != null)
            {
                // A refresh replaces the whole list; later pages are appended after the photos
                // already shown.
                if (refresh)
                    Photos.ReplaceRange(photos.Data);
                else
                    Photos.AddRange(photos.Data);

                // The page just received is handed to the base class, which sets when the next
                // page is asked for.
                SetRemainingItemsThreshold(photos.Data);
            }

            // Worked out from the whole list, not the last page, so a failed later page does not
            // mark a filled list as empty.
            IsEmpty = !Photos.Any();
            IsBusy = false;
        }
    }
}
