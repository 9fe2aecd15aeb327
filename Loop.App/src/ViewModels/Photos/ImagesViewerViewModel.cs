/*
 * Holds the images shown in a swipeable viewer, along with the current position and whether
 * swiping is allowed. It fills the list from whichever navigation parameter is present. Swiping is
 * allowed only when more than one image exists, and it is switched off again while the current
 * image is zoomed.
 */
using System.Collections.Generic;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Social.Media;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Photos
{
    public class ImagesViewerViewModel : BaseCollectionViewModel
    {
        /// <summary>
        /// Stays null if none of the three image parameters is supplied; CanSwipe then evaluates to
        /// false.
        /// </summary>
        private ObservableRangeCollection<MediaAsset> _images;
        private int _position;
        private bool _canSwipe;
        private bool _isImageZoomed;

        public ImagesViewerViewModel(
            INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
        }

        public ObservableRangeCollection<MediaAsset> Images
        {
            get => _images;
            set => SetProperty(ref _images, value);
        }

        public int Position
        {
            get => _position;
            set => SetProperty(ref _position, value);
        }

        public bool CanSwipe
        {
            get => _canSwipe;
            set => SetProperty(ref _canSwipe, value);
        }

        /// <summary>
        /// Disables swiping between images while the current image is zoomed in.
        /// </summary>
        public bool IsImageZoomed
        {
            get => _isImageZoomed;
            set
            {
                SetProperty(ref _isImageZoomed, value);
                // `Images?.Count > 1` is false when Images is null, so CanSwipe is true only with
                // at least two images and no zoom.
                CanSwipe = Images?.Count > 1 && !_isImageZoomed;
            }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // The keys are checked in priority order: a single Image first, then ImagesCollection
            // as URL strings, then ImagesCollection as MediaAsset objects.
            if (parameters.TryGetValue(NavigationParameterKeys.Image, out MediaAsset image))
            {
                Images = new ObservableRangeCollection<MediaAsset>(
                    new List<MediaAsset> { image });
            }
            else if (parameters.TryGetValue(NavigationParameterKeys.ImagesCollection, out IEnumerable<string> photos))
            {
                // Each URL string is converted to a MediaAsset by ImageHelpers before being
                // wrapped in the collection.
                Images = new ObservableRangeCollection<MediaAsset>(
                    ImageHelpers.MediaAssetsFromUris(photos));
            }
            else if (parameters.TryGetValue(NavigationParameterKeys.ImagesCollection, out IEnumerable<MediaAsset> photosAssets))
            {
                Images = new ObservableRangeCollection<MediaAsset>(
                    photosAssets ?? new List<MediaAsset>());
            }

            // If no position is passed, Position keeps its current value.
            if (parameters.TryGetValue(NavigationParameterKeys.ImagePosition, out int position))
            {
                Position = position;
            }

            CanSwipe = Images?.Count > 1;
        }
    }
}
