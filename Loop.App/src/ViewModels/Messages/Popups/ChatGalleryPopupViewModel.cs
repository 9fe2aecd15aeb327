/*
 * Pages through the device's pictures for a chat and closes with a result the opener reads: the
 * picked MediaAssets under PhotosGallery, or CapturePhoto set to true. OnNavigatedTo loads the
 * first page. Each RemainingItemsThresholdReachedCommand call loads the next page after the
 * pictures already held, using the count in MediaAssets as the offset. Picking toggles an asset's
 * IsSelected flag, and IsSaveButtonVisible follows whether any asset is picked.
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

namespace Loop.App.ViewModels.Messages.Popups
{
    /// <summary>
    /// The chat's picture sheet: the device's pictures page by page, picked ones sent back to the
    /// chat as PhotosGallery, or the camera asked for (CapturePhoto).
    /// </summary>
    public class ChatGalleryPopupViewModel : BasePopupViewModel
    {
        private const int PageSize = 40;
        private readonly IMediaService _mediaService;
        /// <summary>
        /// Starts at -1, the value used here when nothing more can be loaded; LoadImagesAsync sets
        /// it to 1 only while the media service reports CanLoadMore.
        /// </summary>
        private int _remainingItemsThreshold = -1;
        private bool _isSaveButtonVisible;
        private IAsyncCommand _remainingItemsThresholdReachedCommand;
        private IAsyncCommand _navigateToCameraCaptureCommand;
        private IAsyncCommand _sendCommand;
        private IAsyncCommand<MediaAsset> _selectMediaAssetCommand;

        public ChatGalleryPopupViewModel(IPopupNavigationService popupNavigationService,
            ILocalizationService localizationService,
            IMediaService mediaService)
            : base(popupNavigationService, localizationService)
        {
            _mediaService = mediaService;
        }

        public ObservableRangeCollection<MediaAsset> MediaAssets { get; } = new ObservableRangeCollection<MediaAsset>();

        public int RemainingItemsThreshold
        {
            get => _remainingItemsThreshold;
            set => SetProperty(ref _remainingItemsThreshold, value);
        }

        public bool IsSaveButtonVisible
        {
            get => _isSaveButtonVisible;
            set => SetProperty(ref _isSaveButtonVisible, value);
        }

        public IAsyncCommand RemainingItemsThresholdReachedCommand => _remainingItemsThresholdReachedCommand ??= new AsyncCommand(LoadImagesAsync);

        public IAsyncCommand NavigateToCameraCaptureCommand => _navigateToCameraCaptureCommand ??= new AsyncCommand(
            () => CloseAsync(new NavigationParameters { { NavigationParameterKeys.CapturePhoto, true } }),
            () => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand SendCommand => _sendCommand ??= new AsyncCommand(
            () => CloseAsync(new NavigationParameters { { NavigationParameterKeys.PhotosGallery, MediaAssets.Where(x => x.IsSelected).ToList() } }),
            () => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand<MediaAsset> SelectMediaAssetCommand => _selectMediaAssetCommand ??= new AsyncCommand<MediaAsset>(asset =>
        {
            asset.IsSelected = !asset.IsSelected;
            // Every asset is checked after each toggle, so unpicking the last picked one hides the
            // button again.
            IsSaveButtonVisible = MediaAssets.Any(x => x.IsSelected);
            return Task.CompletedTask;
        });

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            await LoadImagesAsync();
        }

        private async Task LoadImagesAsync()
        {
            // Skips the call while a load by this view model or by the media service is running,
            // so a second threshold hit can't ask for the same offset and add a page twice.
            if (IsBusy || _mediaService.IsLoading)
            {
                return;
            }

            IsBusy = true;
            // The offset is the number already loaded: after two pages MediaAssets holds 80, so
            // this asks for up to 40 pictures starting at 80.
            var images = await _mediaService.ProvideImagesAsync(MediaAssets.Count, PageSize);
            MediaAssets.AddRange(images);
            RemainingItemsThreshold = _mediaService.CanLoadMore ? 1 : -1;
            IsBusy = false;
        }
    }
}
