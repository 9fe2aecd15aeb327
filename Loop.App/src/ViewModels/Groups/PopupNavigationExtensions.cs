using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Services;
using Loop.App.Utilities;
using Loop.Core.Social.Media;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Groups
{
    /// <summary>
    /// What the groups', pages' and organisations' screens share with the popups: errors shown
    /// without leaving the screen, and a photo chosen through the media options.
    /// </summary>
    public static class PopupNavigationExtensions
    {
        public static Task ShowErrorsAsync(this IPopupNavigationService popupNavigationService, IEnumerable<string> errors) =>
            popupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup, new NavigationParameters
            {
                { NavigationParameterKeys.Messages, errors?.ToList() },
                { NavigationParameterKeys.ShouldNavigateBack, false }
            });

        /// <summary>
        /// Offers one photo for the named item: from the device's pictures or the camera.
        /// </summary>
        public static Task ChoosePhotoAsync(this IPopupNavigationService popupNavigationService, string title) =>
            popupNavigationService.NavigateAsync(NavigationRoutes.MediaOptionsPopup, new NavigationParameters
            {
                { NavigationParameterKeys.Title, title },
                { NavigationParameterKeys.MaximumCountOfPhotos, 1 }
            });

        /// <summary>
        /// The photo the media options came back with: the first picture picked, or one taken now
        /// when the camera was asked for; null for none.
        /// </summary>
        public static async Task<MediaAsset> ChosenPhotoAsync(this INavigationParameters parameters, ICameraService cameraService)
        {
            if (parameters.TryGetValue(NavigationParameterKeys.PhotosGallery, out List<MediaAsset> images) && images?.Any() == true)
            {
                return images.First();
            }

            if (parameters.TryGetValue(NavigationParameterKeys.CapturePhoto, out bool capturePhoto) && capturePhoto)
            {
                var capture = await cameraService.CapturePhotoAsync();
                return capture.IsSuccess ? capture.MediaAsset : null;
            }

            return null;
        }
    }
}
