/*
 * Backs a settings screen that edits a group's name and photo. On first arrival it loads the group
 * by id; when the user comes back from the name editor, the photo picker or the camera,
 * OnNavigatedTo reads the returned parameters into pending edits and enables Done. The _isNewName
 * and _isNewPhoto flags mark unsaved edits: NavigateBackAsync shows a confirmation popup while
 * either is set, and SaveChangesAsync clears both only after every pending edit is saved.
 */
using Loop.App.Mvvm;
using Loop.App.Services;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Social.Groups;
using Loop.Core.Social.Groups.EditGroup;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Core.Social.Media;
using Loop.App.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;

namespace Loop.App.ViewModels.Groups
{
    public class GroupSettingsViewModel : BaseViewModel
    {
        #region Fields

        private readonly IPopupNavigationService _popupNavigationService;

        private readonly IEditGroupService _editGroupService;

        private readonly IGroupProvider _groupProvider;

        private readonly ICommandHandler _commandHandler;

        private readonly ICameraService _cameraService;

        private readonly IImageModelTransformService _imageModelTransformService;

        private int _groupId;

        private MediaAsset _groupImage;

        private string _imageUrl;

        private string _groupName;

        private MediaAsset _photo;

        private bool _isNewPhoto;

        private bool _isNewName;

        private bool _isDoneButtonEnabled;

        private IAsyncCommand _editPhotoCommand, _editNameCommand;

        private IAsyncCommand _disposeChangesCommand, _doneCommand;
        #endregion

        #region Constructor

        public GroupSettingsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IPopupNavigationService popupNavigationService,
            IGroupProvider groupProvider,
            IEditGroupService editGroupService,
            ICommandHandler commandHandler,
            ICameraService cameraService,
            IImageModelTransformService imageModelTransformService) : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _popupNavigationService = popupNavigationService;
            _groupProvider = groupProvider;
            _editGroupService = editGroupService;
            _commandHandler = commandHandler;
            _cameraService = cameraService;
            _imageModelTransformService = imageModelTransformService;

            // These names must match the keys passed to GetCancellationToken in LoadGroup and
            // SaveChangesAsync.
            CancellationTokenManager.AddCancellationTokens("LoadGroup", "SaveChangesAsync");
        }
        #endregion

        #region Bindable Properties
        public bool IsDoneButtonEnabled
        {
            get => _isDoneButtonEnabled;
            set => SetProperty(ref _isDoneButtonEnabled, value);
        }

        public string GroupName
        {
            get => _groupName;
            set => SetProperty(ref _groupName, value);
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

        /// <summary>
        /// The setter writes _isNewPhoto, the same field NavigateBackAsync and SaveChangesAsync
        /// check, so setting this property also marks the photo as an unsaved edit.
        /// </summary>
        public bool IsNewPhoto
        {
            get => _isNewPhoto;
            set => SetProperty(ref _isNewPhoto, value);
        }

        #endregion

        #region Commands

        /// <summary>
        /// Each command is created on first access and then cached. CanNavigate gates it, and
        /// ObservesProperty re-checks CanExecute when CanNavigate changes, so all four commands are
        /// disabled while the confirmation popup is open.
        /// </summary>
        public IAsyncCommand EditPhotoCommand => _editPhotoCommand
            ?? (_editPhotoCommand = new AsyncCommand(async () => await EditPhotoAsync(),
                () => CanNavigate).ObservesProperty(() => CanNavigate));

        public IAsyncCommand EditNameCommand => _editNameCommand
            ?? (_editNameCommand = new AsyncCommand(async () => await EditNameAsync(),
                () => CanNavigate).ObservesProperty(() => CanNavigate));

        public IAsyncCommand DisposeChangesCommand => _disposeChangesCommand
            ?? (_disposeChangesCommand = new AsyncCommand(async () => await NavigateBackAsync(),
                () => CanNavigate).ObservesProperty(() => CanNavigate));

        /// <summary>
        /// Done also needs IsDoneButtonEnabled, which only turns true once a new name or photo has
        /// arrived.
        /// </summary>
        public IAsyncCommand DoneCommand => _doneCommand
            ?? (_doneCommand = new AsyncCommand(async () => await SaveChangesAsync(), () => CanNavigate && IsDoneButtonEnabled)
            .ObservesProperty(() => CanNavigate).ObservesProperty(() => IsDoneButtonEnabled));
        #endregion

        #region Methods
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // A New navigation means a first arrival, which must carry the group id. Any other
            // mode means a return from a page or popup this view model opened, whose results come
            // back as parameters.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                if (parameters.TryGetValue(NavigationParameterKeys.SelectedGroupId, out int groupId))
                {
                    _groupId = groupId;
                    await LoadGroup();
                }
            }
            else
            {
                if (parameters.TryGetValue(NavigationParameterKeys.PhotosGallery, out List<MediaAsset> images)
                        && images != null && images.Any())
                {
                    // The picker is limited to one photo in EditPhotoAsync, so only the first
                    // asset is used.
                    _groupImage = images.FirstOrDefault();
                    Photo = _groupImage;
                    IsNewPhoto = true;
                    IsDoneButtonEnabled = true;
                }

                if (parameters.TryGetValue(NavigationParameterKeys.CapturePhoto, out bool capturePhoto)
                    && capturePhoto)
                {
                    await CapturePhotoAsync();
                    // The capture flow fills in the photo itself, so no later parameter in this
                    // call is handled.
                    return; // We don't want to navigate again
                }

                if (parameters.TryGetValue(NavigationParameterKeys.EditName, out string editedName))
                {
                    GroupName = editedName;
                    _isNewName = true;
                    IsDoneButtonEnabled = true;
                }

                if (parameters.TryGetValue(NavigationParameterKeys.ShouldNavigateBack, out bool navigateBack))
                {
                    if (navigateBack)
                    {
                        // Calls the base method directly to skip this class's override, which
                        // would otherwise show the confirmation popup again while edits are still
                        // pending.
                        await base.NavigateBackAsync();
                    }
                }
            }
        }

        public override async Task NavigateBackAsync(INavigationParameters parameters = null)
        {
            // With pending edits the page stays open and the confirmation popup is shown.
            // CanNavigate is false until the popup call returns, which blocks the commands for
            // that time.
            if (_isNewName || _isNewPhoto)
            {
                CanNavigate = false;
                await _popupNavigationService.NavigateAsync(NavigationRoutes.PageSettingsConfirmPopup);
                CanNavigate = true;
                return;
            }
            await base.NavigateBackAsync(parameters);
        }

        private async Task LoadGroup()
        {
            var commandResult = await _commandHandler.HandleRemoteCommandAsync(() =>
               _groupProvider.Initialize(_groupId, GetCancellationToken("LoadGroup")));

            // Data must also be true. If the summary is null, the name and image stay null.
            if (commandResult.IsSuccess && commandResult.Data)
            {
                GroupName = _groupProvider.GroupSummary?.Name;
                ImageUrl = _groupProvider.GroupSummary?.ImageUrl;
            }
        }

        private async Task EditPhotoAsync()
        {
            var parameters = new NavigationParameters
            {
                { NavigationParameterKeys.Title, GroupName },
                { NavigationParameterKeys.MaximumCountOfPhotos, 1 }
            };

            await _popupNavigationService.NavigateAsync(NavigationRoutes.MediaOptionsPopup,
                parameters);
        }

        private async Task EditNameAsync()
        {
            var parameters = new NavigationParameters
            {
                { NavigationParameterKeys.EditName, GroupName },
                { NavigationParameterKeys.SectionName, LocalizationService.Translate("EditGroupName") },
                { NavigationParameterKeys.ItemName, LocalizationService.Translate("GroupName") }
            };
            await NavigateAsync(NavigationRoutes.EditName, parameters, useModalNavigation: true);
        }

        private async Task SaveChangesAsync()
        {
            // An empty name opens a warning popup and nothing is saved, including a pending photo.
            if (string.IsNullOrEmpty(GroupName))
            {
                await _popupNavigationService.NavigateAsync(NavigationRoutes.PageSettingsWarningPopup);
                return;
            }

            IsBusy = true;
            var isSuccess = true;

            // Both edits are attempted even if the first fails. The &= keeps isSuccess false if
            // either fails: a failed picture with a saved name still leaves it false.
            if (_isNewPhoto && _groupImage != null)
            {
                var image = await _imageModelTransformService.GenerateBase64Image(_groupImage);
                var editPictureResult = await _editGroupService.EditGroupPicture(_groupId,
                    image, GetCancellationToken("SaveChangesAsync"));
                isSuccess &= editPictureResult.IsSuccess;
            }

            if (_isNewName)
            {
                var editNameResult = await _editGroupService.EditGroupName(_groupId,
                    GroupName, GetCancellationToken("SaveChangesAsync"));
                isSuccess &= editNameResult.IsSuccess;
            }

            if (isSuccess)
            {
                // The flags are cleared before navigating back so that the override above finds no
                // pending edits and lets navigation go through. On failure they stay set and the
                // user stays on the page.
                _isNewName = false;
                _isNewPhoto = false;

                var parameters = new NavigationParameters
                {
                    { NavigationParameterKeys.NeedsRefresh, true }
                };

                // NeedsRefresh is passed to the previous page after a successful save.
                await NavigateBackAsync(parameters);
            }

            IsBusy = false;
        }

        private async Task CapturePhotoAsync()
        {
            // If capture fails, the current photo and flags are left as they were.
            var captureMediaAsset = await _cameraService.CapturePhotoAsync();

            if (captureMediaAsset.IsSuccess)
            {
                _groupImage = captureMediaAsset.MediaAsset;
                Photo = _groupImage;
                IsNewPhoto = true;
                IsDoneButtonEnabled = true;
            }
        }
        #endregion
    }
}
