/*
 * Pages through the device's images, 40 at a time. Each batch is fetched from an offset equal to
 * the number already loaded. Tapping an image toggles it, and SelectedCount is kept within the
 * caller's maximum. Done returns the selected images as a list under PhotosGallery. On a new
 * navigation the maximum is read, gallery permission is requested, and the first batch loads only
 * if permission is granted.
 */
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Services;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Social.Media;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Photos
{
    /// <summary>
    /// The device's pictures, page by page, to pick up to the caller's number from; Done hands the
    /// picked ones back as PhotosGallery. Picking past the limit is refused.
    /// </summary>
    public class PhotosGalleryViewModel : BaseCollectionViewModel
    {
        private readonly IMediaService _mediaService;
        private readonly IPermissionService _permissionService;
        /// <summary>
        /// One picture is allowed unless the caller passes a positive maximum.
        /// </summary>
        private int _maximumCountOfPhotos = 1;
        private int _selectedCount;
        private IAsyncCommand<MediaAsset> _selectMediaAssetCommand;
        private IAsyncCommand _doneCommand;

        public PhotosGalleryViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IMediaService mediaService,
            IPermissionService permissionService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _mediaService = mediaService;
            _permissionService = permissionService;
            NumberOfItemsToFetch = 40;
            Title = LocalizationService.Translate("Gallery");
        }

        public ObservableRangeCollection<MediaAsset> MediaAssets { get; } = new ObservableRangeCollection<MediaAsset>();

        public int SelectedCount
        {
            get => _selectedCount;
            set => SetProperty(ref _selectedCount, value);
        }

        public IAsyncCommand<MediaAsset> SelectMediaAssetCommand => _selectMediaAssetCommand ??= new AsyncCommand<MediaAsset>(asset =>
        {
            // Deselecting is always allowed; selecting only while under the cap. With a maximum of
            // 3 and 3 selected, tapping an unselected image does nothing, and tapping a selected
            // one drops the count to 2.
            if (asset.IsSelected || SelectedCount < _maximumCountOfPhotos)
            {
                asset.IsSelected = !asset.IsSelected;
                // Recounts from the whole list rather than adding or subtracting one, so the count
                // always matches the flags.
                SelectedCount = MediaAssets.Count(x => x.IsSelected);
            }

            return Task.CompletedTask;
        });

        public IAsyncCommand DoneCommand => _doneCommand ??= new AsyncCommand(
            () => NavigateBackAsync(new NavigationParameters { { NavigationParameterKeys.PhotosGallery, MediaAssets.Where(x => x.IsSelected).ToList() } }),
            () => CanNavigate).ObservesProperty(() => CanNavigate);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            if (parameters.GetNavigationMode() != NavigationMode.New)
            {
                return;
            }

            // A missing, zero or negative maximum leaves the default in place.
            if (parameters.TryGetValue(NavigationParameterKeys.MaximumCountOfPhotos, out int maximumCountOfPhotos) && maximumCountOfPhotos > 0)
            {
                _maximumCountOfPhotos = maximumCountOfPhotos;
            }

            // If permission is refused, nothing is loaded and the list stays empty.
            if (await _permissionService.RequestGalleryPermissionAsync())
            {
                await GetItemsAsync();
            }
        }

        protected override async Task GetItemsAsync(bool refresh = false)
        {
            // A fetch already running in the media service is not overlapped; this call simply
            // returns.
            if (_mediaService.IsLoading)
            {
                return;
            }

            IsBusy = true;
            // The offset is the number already loaded; with 80 images shown, the next request
            // starts at 80.
            var images = await _mediaService.ProvideImagesAsync(MediaAssets.Count, NumberOfItemsToFetch);
            MediaAssets.AddRange(images);
            // A threshold of 1 asks for more near the end of the list; -1 stops further loading
            // once the service has no more.
            RemainingItemsThreshold = _mediaService.CanLoadMore ? 1 : -1;
            IsEmpty = !MediaAssets.Any();
            IsBusy = false;
        }
    }
}
