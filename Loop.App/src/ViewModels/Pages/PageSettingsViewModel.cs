/*
 * Loads a page's name, image URL and admin Ids on the first navigation. It then collects edits
 * that come back from the photo chooser and the edit-name screen, marking each one with a flag.
 * The flags drive IsDoneButtonEnabled, which both enables Done and makes the back action ask
 * through a confirm popup. Done saves the name, the photo only when a new one was chosen, and the
 * admin Ids unchanged. It then goes back and asks the previous screen to refresh.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Services;
using Loop.App.Utilities;
using Loop.App.ViewModels.Groups;
using Loop.Core.Abstractions;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Media;
using Loop.Core.Social.Pages.EditPage;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Pages
{
    /// <summary>
    /// Edits a page's name and picture. Changes wait for Done; leaving with changes asks first, and
    /// an empty name is refused.
    /// </summary>
    public class PageSettingsViewModel : BaseViewModel
    {
        private int _pageId;
        private string _pageName;
        private string _imageUrl;
        private MediaAsset _photo;
        /// <summary>
        /// _isNewPhoto and _isNewName record unsaved edits; both are cleared only after a
        /// successful save.
        /// </summary>
        private bool _isNewPhoto;
        private bool _isNewName;
        /// <summary>
        /// Admin Ids as loaded, sent back unchanged with every save.
        /// </summary>
        private List<int> _adminIds = new List<int>();
        private IAsyncCommand _editPhotoCommand;
        private IAsyncCommand _editNameCommand;
        private IAsyncCommand _doneCommand;
        private readonly IEditPageService _editPageService;
        private readonly ICameraService _cameraService;
        private readonly IImageModelTransformService _imageModelTransformService;
        private readonly IPopupNavigationService _popupNavigationService;

        public PageSettingsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IEditPageService editPageService,
            ICameraService cameraService,
            IImageModelTransformService imageModelTransformService,
            IPopupNavigationService popupNavigationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _editPageService = editPageService;
            _cameraService = cameraService;
            _imageModelTransformService = imageModelTransformService;
            _popupNavigationService = popupNavigationService;
            CancellationTokenManager.AddCancellationTokens(nameof(LoadPageAsync), nameof(SaveChangesAsync));
        }

        public string PageName
        {
            get => _pageName;
            set => SetProperty(ref _pageName, value);
        }

        public string ImageUrl
        {
            get => _imageUrl;
            set => SetProperty(ref _imageUrl, value);
        }

        public MediaAsset Photo
        {
            get => _photo;
            set => SetProperty(ref _photo, value);
        }

        public bool IsNewPhoto
        {
            get => _isNewPhoto;
            set
            {
                SetProperty(ref _isNewPhoto, value);
                // IsDoneButtonEnabled depends on this flag, so its change is announced for Done's
                // guard.
                RaisePropertyChanged(nameof(IsDoneButtonEnabled));
            }
        }

        /// <summary>
        /// True while either the name or the photo has an unsaved edit.
        /// </summary>
        public bool IsDoneButtonEnabled => _isNewName || IsNewPhoto;

        /// <summary>
        /// The page name goes to the photo chooser; the chosen photo comes back through
        /// OnNavigatedTo.
        /// </summary>
        public IAsyncCommand EditPhotoCommand => _editPhotoCommand ??= new AsyncCommand(
            () => _popupNavigationService.ChoosePhotoAsync(PageName), () => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Opened modally with the current name and localized labels; the edited name comes back
        /// under the same EditName key.
        /// </summary>
        public IAsyncCommand EditNameCommand => _editNameCommand ??= new AsyncCommand(
            async () => { await NavigateAsync(NavigationRoutes.EditName, new NavigationParameters
            {
                { NavigationParameterKeys.EditName, PageName },
                { NavigationParameterKeys.SectionName, LocalizationService.Translate("EditPageName") },
                { NavigationParameterKeys.ItemName, LocalizationService.Translate("PageName") }
            }, useModalNavigation: true); },
            () => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Observes both CanNavigate and IsDoneButtonEnabled, so Done becomes disabled again once
        /// the edits are saved.
        /// </summary>
        public IAsyncCommand DoneCommand => _doneCommand ??= new AsyncCommand(
            SaveChangesAsync, () => CanNavigate && IsDoneButtonEnabled).ObservesProperty(() => CanNavigate).ObservesProperty(() => IsDoneButtonEnabled);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                _pageId = parameters.GetValue<int>(NavigationParameterKeys.SelectedPageId);
                await LoadPageAsync();
                return;
            }

            // A chosen photo replaces the preview and marks the photo as changed; when there is no
            // photo, both stay as they were.
            var photo = await parameters.ChosenPhotoAsync(_cameraService);
            if (photo != null)
            {
                Photo = photo;
                IsNewPhoto = true;
            }

            // Any returned name counts as a change, even one equal to the old name.
            if (parameters.TryGetValue(NavigationParameterKeys.EditName, out string editedName))
            {
                PageName = editedName;
                _isNewName = true;
                RaisePropertyChanged(nameof(IsDoneButtonEnabled));
            }

            // The discard-changes popup confirmed: leave without saving.
            if (parameters.GetValue<bool>(NavigationParameterKeys.ShouldNavigateBack))
            {
                // Calling the base skips this class's override, which would otherwise open the
                // confirm popup again because the flags are still set.
                await base.NavigateBackAsync();
            }
        }

        public override async Task NavigateBackAsync(INavigationParameters parameters = null)
        {
            // Unsaved changes open the confirm popup instead of going back; its answer arrives as
            // ShouldNavigateBack.
            if (IsDoneButtonEnabled)
            {
                await _popupNavigationService.NavigateAsync(NavigationRoutes.PageSettingsConfirmPopup);
                return;
            }

            await base.NavigateBackAsync(parameters);
        }

        private async Task LoadPageAsync()
        {
            IsBusy = true;
            var token = GetCancellationToken(nameof(LoadPageAsync));
            var settings = await _editPageService.GetPageSettingsAsync(_pageId, token);
            // A failed settings load leaves the name and image empty; the admin list is still
            // read.
            if (settings.IsSuccess && settings.Data != null)
            {
                PageName = settings.Data.PageName;
                ImageUrl = settings.Data.ImageUrl;
            }

            // The page is saved with its admins as they are.
            var admins = await _editPageService.GetPageAdminsAsync(_pageId, token);
            // Only user Ids are kept; a failed admin load gives an empty list.
            _adminIds = admins.Data?.Select(x => x.Id).ToList() ?? new List<int>();
            IsBusy = false;
        }

        private async Task SaveChangesAsync()
        {
            // Example: an edited name of "   " opens the warning popup, nothing is saved, and the
            // flags stay set.
            if (string.IsNullOrWhiteSpace(PageName))
            {
                await _popupNavigationService.NavigateAsync(NavigationRoutes.PageSettingsWarningPopup);
                return;
            }

            IsBusy = true;
            // ImageHasChanged follows the flag even when Photo is null, in which case no image
            // file is sent.
            var result = await _editPageService.EditPageAsync(new EditPageDto
            {
                PageId = _pageId,
                PageName = PageName.Trim(),
                ImageHasChanged = IsNewPhoto,
                ImageFile = IsNewPhoto && Photo != null ? await _imageModelTransformService.GenerateBase64Image(Photo) : null,
                AdminUserIds = _adminIds
            }, GetCancellationToken(nameof(SaveChangesAsync)));
            IsBusy = false;

            // On failure the flags stay set, so Done stays enabled for another try and the back
            // action still asks first.
            if (!result.IsSuccess)
            {
                await _popupNavigationService.ShowErrorsAsync(result.Errors);
                return;
            }

            // Setting IsNewPhoto also raises IsDoneButtonEnabled, which covers the name flag
            // cleared just before it.
            _isNewName = false;
            IsNewPhoto = false;
            await base.NavigateBackAsync(new NavigationParameters { { NavigationParameterKeys.NeedsRefresh, true } });
        }
    }
}
