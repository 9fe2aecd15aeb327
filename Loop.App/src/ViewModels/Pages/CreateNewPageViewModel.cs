/*
 * Gathers the fields for a new page across several screens and sends them in one create call. The
 * organisation Ids arrive on the first navigation, while the photo and the admin list come back on
 * later navigations from the photo chooser and the add-admins screen, so the state lives in fields
 * between visits. Creating trims the name, encodes any photo as base64, and sends the admin user
 * Ids and organisation Ids. On success it replaces the last two screens with the new page's
 * newsfeed, with RefreshMyPages set.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Models.Pages;
using Loop.App.Mvvm;
using Loop.App.Services;
using Loop.App.Utilities;
using Loop.App.ViewModels.Groups;
using Loop.Core.Abstractions;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Media;
using Loop.Core.Social.Pages.CreatePage;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Pages
{
    /// <summary>
    /// A new page for the organisations picked before: its name, a photo (picked or taken) and its
    /// admins. A page needs a name; once made, its newsfeed opens in place of the steps that made
    /// it.
    /// </summary>
    public class CreateNewPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Stays an array, never null, so the create call and the admins screen always get one,
        /// even when the first navigation carried none.
        /// </summary>
        private int[] _customerIds = new int[0];
        /// <summary>
        /// Admins chosen on the add-admins screen; the whole list is replaced when that screen
        /// returns one.
        /// </summary>
        private List<AdminCell> _admins = new List<AdminCell>();
        private string _pageName;
        private MediaAsset _pageImage;
        private IAsyncCommand _addPhotoCommand;
        private IAsyncCommand _takePhotoCommand;
        private IAsyncCommand _navigateToAdminPageCommand;
        private IAsyncCommand _createPageCommand;
        private readonly ICreatePageService _createPageService;
        private readonly ICameraService _cameraService;
        private readonly IImageModelTransformService _imageModelTransformService;
        private readonly IPopupNavigationService _popupNavigationService;

        public CreateNewPageViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            ICreatePageService createPageService,
            ICameraService cameraService,
            IImageModelTransformService imageModelTransformService,
            IPopupNavigationService popupNavigationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _createPageService = createPageService;
            _cameraService = cameraService;
            _imageModelTransformService = imageModelTransformService;
            _popupNavigationService = popupNavigationService;
            // Registers the token that CreatePageAsync later fetches by the same name.
            CancellationTokenManager.AddCancellationToken(nameof(CreatePageAsync));
        }

        public string PageName
        {
            get => _pageName;
            set => SetProperty(ref _pageName, value);
        }

        public MediaAsset PageImage
        {
            get => _pageImage;
            set
            {
                SetProperty(ref _pageImage, value);
                // IsPhotoSelected is computed from PageImage, so its change is announced here.
                RaisePropertyChanged(nameof(IsPhotoSelected));
            }
        }

        public bool IsPhotoSelected => PageImage != null;

        public IAsyncCommand AddPhotoCommand => _addPhotoCommand ??= new AsyncCommand(
            () => _popupNavigationService.ChoosePhotoAsync(PageName), () => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand TakePhotoCommand => _takePhotoCommand ??= new AsyncCommand(
            async () =>
            {
                var capture = await _cameraService.CapturePhotoAsync();
                // A capture that isn't a success keeps the earlier photo instead of clearing it.
                PageImage = capture.IsSuccess ? capture.MediaAsset : PageImage;
            },
            () => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// A copy of the admin list is passed, so changes made to it on that screen don't touch
        /// _admins until a list is returned.
        /// </summary>
        public IAsyncCommand NavigateToAdminPageCommand => _navigateToAdminPageCommand ??= new AsyncCommand(
            async () => { await NavigateAsync(NavigationRoutes.AddPageAdmins, new NavigationParameters
            {
                { NavigationParameterKeys.SelectedTrusts, _customerIds },
                { NavigationParameterKeys.SelectedAdmins, _admins.ToList() }
            }); },
            () => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Guarded by IsBusy rather than CanNavigate, so a second tap while the request runs is
        /// refused.
        /// </summary>
        public IAsyncCommand CreatePageCommand => _createPageCommand ??= new AsyncCommand(
            CreatePageAsync, () => !IsBusy).ObservesProperty(() => IsBusy);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                // A first visit reads only the organisations; photo and admins are taken only on
                // return visits.
                _customerIds = parameters.GetValue<int[]>(NavigationParameterKeys.SelectedTrusts) ?? new int[0];
                return;
            }

            // When no photo was chosen, the current one is kept.
            PageImage = await parameters.ChosenPhotoAsync(_cameraService) ?? PageImage;

            // A missing or null list leaves the admins as they were.
            if (parameters.TryGetValue(NavigationParameterKeys.SelectedAdmins, out List<AdminCell> admins) && admins != null)
            {
                _admins = admins;
            }
        }

        private async Task CreatePageAsync()
        {
            // Names of only whitespace count as empty: the warning popup opens and nothing is
            // sent.
            if (string.IsNullOrWhiteSpace(PageName))
            {
                await _popupNavigationService.NavigateAsync(NavigationRoutes.PageSettingsWarningPopup);
                return;
            }

            IsBusy = true;
            // Example: a name of "  News " with no photo and no admins sends PageName "News", a
            // null ImageFile, an empty AdminUserIds list and the organisation Ids from the first
            // visit.
            var result = await _createPageService.CreatePageAsync(new CreatePageDto
            {
                PageName = PageName.Trim(),
                ImageFile = PageImage == null ? null : await _imageModelTransformService.GenerateBase64Image(PageImage),
                AdminUserIds = _admins.Select(x => x.User.Id).ToList(),
                CustomerIds = _customerIds
            }, GetCancellationToken(nameof(CreatePageAsync)));
            IsBusy = false;

            // A success without data is handled like a failure, since the newsfeed needs the new
            // page Id.
            if (!result.IsSuccess || result.Data == null)
            {
                await _popupNavigationService.ShowErrorsAsync(result.Errors);
                return;
            }

            // The organisations' step and this one give way to the new page's newsfeed.
            await NavigationService.NavigateAsync(NavigationRoutes.GoBackTwoPages + NavigationRoutes.PageNewsfeed, new NavigationParameters
            {
                { NavigationParameterKeys.SelectedPageId, result.Data.PageId },
                { NavigationParameterKeys.RefreshMyPages, true }
            });
        }
    }
}
