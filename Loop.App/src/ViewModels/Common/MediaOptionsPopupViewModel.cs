using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Common
{
    /// <summary>
    /// Where a new photo comes from: the camera (the screen below is told to capture one) or the
    /// gallery (opened with the caller's limit of photos, it hands the chosen ones back).
    /// </summary>
    public class MediaOptionsPopupViewModel : BasePopupViewModel
    {
        private string _title;
        private int _maximumCountOfPhotos = 1;
        private IAsyncCommand _takePhotoCommand;
        private IAsyncCommand _chooseFromGalleryCommand;

        public MediaOptionsPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public IAsyncCommand TakePhotoCommand => _takePhotoCommand ??= new AsyncCommand(
            () => CloseAsync(new NavigationParameters { { NavigationParameterKeys.CapturePhoto, true } }),
            () => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand ChooseFromGalleryCommand => _chooseFromGalleryCommand ??= new AsyncCommand(
            ChooseFromGalleryAsync, () => CanNavigate).ObservesProperty(() => CanNavigate);

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.GetNavigationMode() != NavigationMode.New)
            {
                return;
            }

            Title = parameters.GetValue<string>(NavigationParameterKeys.Title);
            if (parameters.TryGetValue(NavigationParameterKeys.MaximumCountOfPhotos, out int maximumCountOfPhotos))
            {
                _maximumCountOfPhotos = maximumCountOfPhotos;
            }
        }

        /// <summary>
        /// A page route closes this popup on its way, so the gallery opens over the caller's page.
        /// </summary>
        private async Task ChooseFromGalleryAsync()
        {
            CanNavigate = false;
            try
            {
                await PopupNavigationService.NavigateAsync(NavigationRoutes.PhotosGallery, new NavigationParameters
                {
                    { NavigationParameterKeys.MaximumCountOfPhotos, _maximumCountOfPhotos }
                });
            }
            finally
            {
                CanNavigate = true;
            }
        }
    }
}
