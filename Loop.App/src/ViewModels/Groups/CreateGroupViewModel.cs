/*
 * Gathers a new group's details and creates it through the create-group service. The organisation
 * ids arrive on the first navigation. Later returns bring back a chosen photo or the people picked
 * as members or admins, which replace the matching list. CreateGroupAsync validates the name and,
 * for a closed group, the PIN. It then sends the trimmed values, the ids of members and admins,
 * and the photo as base64. On failure it shows the errors; on success it opens the group's
 * newsfeed and asks for the user's groups to be refreshed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Models.Users;
using Loop.App.Mvvm;
using Loop.App.Services;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Groups.CreateGroup;
using Loop.Core.Social.Media;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Groups
{
    /// <summary>
    /// A new group for the organisations picked before: its name, whether it is closed (joined with
    /// a PIN), a photo, and its first members and admins. A group needs a name, and a closed one its
    /// PIN; once made, its newsfeed opens in place of the steps that made it.
    /// </summary>
    public class CreateGroupViewModel : BaseValidationViewModel
    {
        /// <summary>
        /// Starts as an empty array, not null, so the add-users navigation and the create request
        /// always get an array, even before the first navigation.
        /// </summary>
        private int[] _customerIds = new int[0];
        private string _groupName;
        private string _password;
        private bool _isPrivate;
        private MediaAsset _groupImage;
        /// <summary>
        /// Both lists start empty; only their Ids go into the create request.
        /// </summary>
        private ObservableRangeCollection<UserProfileSummaryModel> _members = new ObservableRangeCollection<UserProfileSummaryModel>();
        private ObservableRangeCollection<UserProfileSummaryModel> _admins = new ObservableRangeCollection<UserProfileSummaryModel>();
        private IAsyncCommand _addPhotoCommand;
        private IAsyncCommand<GroupUserSearchType> _addUsersCommand;
        private IAsyncCommand _showPrivateInfoCommand;
        private IAsyncCommand _createGroupCommand;
        private readonly ICreateGroupService _createGroupService;
        private readonly ICameraService _cameraService;
        private readonly IImageModelTransformService _imageModelTransformService;
        private readonly IPopupNavigationService _popupNavigationService;

        public CreateGroupViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            ICreateGroupService createGroupService,
            ICameraService cameraService,
            IImageModelTransformService imageModelTransformService,
            IPopupNavigationService popupNavigationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _createGroupService = createGroupService;
            _cameraService = cameraService;
            _imageModelTransformService = imageModelTransformService;
            _popupNavigationService = popupNavigationService;
            // Registered under CreateGroupAsync's name, the same name the create request looks it
            // up by.
            CancellationTokenManager.AddCancellationToken(nameof(CreateGroupAsync));
        }

        public string GroupName
        {
            get => _groupName;
            set => SetProperty(ref _groupName, value);
        }

        public bool IsPrivate
        {
            get => _isPrivate;
            set => SetProperty(ref _isPrivate, value);
        }

        /// <summary>
        /// The PIN of a closed group.
        /// </summary>
        public string Password
        {
            get => _password;
            set => SetProperty(ref _password, value);
        }

        public MediaAsset GroupImage
        {
            get => _groupImage;
            set
            {
                // IsPhotoSelected derives from GroupImage, so its change is raised on every set,
                // even when the value did not change.
                SetProperty(ref _groupImage, value);
                RaisePropertyChanged(nameof(IsPhotoSelected));
            }
        }

        public bool IsPhotoSelected => GroupImage != null;

        public ObservableRangeCollection<UserProfileSummaryModel> Members
        {
            get => _members;
            set => SetProperty(ref _members, value);
        }

        public ObservableRangeCollection<UserProfileSummaryModel> Admins
        {
            get => _admins;
            set => SetProperty(ref _admins, value);
        }

        /// <summary>
        /// The photo picker is given the group's name; the chosen photo comes back through
        /// OnNavigatedTo.
        /// </summary>
        public IAsyncCommand AddPhotoCommand => _addPhotoCommand ??= new AsyncCommand(
            () => _popupNavigationService.ChoosePhotoAsync(GroupName), () => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Picks the members, or the admins, from the organisations' people.
        /// </summary>
        public IAsyncCommand<GroupUserSearchType> AddUsersCommand => _addUsersCommand ??= new AsyncCommand<GroupUserSearchType>(
            async searchType => { await NavigateAsync(NavigationRoutes.AddGroupMembers, new NavigationParameters
            {
                { NavigationParameterKeys.IsCreateGroup, true },
                { NavigationParameterKeys.SelectedTrusts, _customerIds },
                { NavigationParameterKeys.GroupUsersSearchType, searchType },
                { NavigationParameterKeys.SelectedGroupUsers, (searchType == GroupUserSearchType.GroupAdmins ? Admins : Members).ToList() }
            }); },
            _ => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Shows a popup with the translated closed-group title and explanation.
        /// </summary>
        public IAsyncCommand ShowPrivateInfoCommand => _showPrivateInfoCommand ??= new AsyncCommand(
            async () => { await _popupNavigationService.NavigateAsync(NavigationRoutes.GroupInfoPopup, new NavigationParameters
            {
                { NavigationParameterKeys.Title, LocalizationService.Translate("ClosedGroup") },
                { NavigationParameterKeys.ViewableInfo, LocalizationService.Translate("ClosedGroupInfo") }
            }); },
            () => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Guarded by IsBusy rather than CanNavigate, so it cannot run again while a creation
        /// request is running.
        /// </summary>
        public IAsyncCommand CreateGroupCommand => _createGroupCommand ??= new AsyncCommand(
            CreateGroupAsync, () => !IsBusy).ObservesProperty(() => IsBusy);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // The base runs first, on every navigation.
            base.OnNavigatedTo(parameters);
            // A new navigation only takes the organisation ids and returns; a photo or a user list
            // is looked for only on returns.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                // A missing id array falls back to an empty one.
                _customerIds = parameters.GetValue<int[]>(NavigationParameterKeys.SelectedTrusts) ?? new int[0];
                return;
            }

            // A null result keeps the current photo, so returning from another screen does not
            // clear it.
            GroupImage = await parameters.ChosenPhotoAsync(_cameraService) ?? GroupImage;

            // A null list is ignored, leaving both lists unchanged.
            if (parameters.TryGetValue(NavigationParameterKeys.SelectedGroupUsers, out List<UserProfileSummaryModel> users) && users != null)
            {
                // The returned search type picks the list: GroupAdmins replaces Admins, and any
                // other value replaces Members. The whole list is replaced because the picker was
                // given the current selection to start from.
                var list = parameters.GetValue<GroupUserSearchType>(NavigationParameterKeys.GroupUsersSearchType) == GroupUserSearchType.GroupAdmins ? Admins : Members;
                list.ReplaceRange(users);
            }
        }

        private async Task CreateGroupAsync()
        {
            var nameMessage = LocalizationService.Translate("NameRequiredMessage");
            var pinMessage = LocalizationService.Translate("EnterGroupPin");
            // The single & runs both checks, so each field gets its message even when the name
            // already fails; && would stop at the first. A public group passes the PIN check
            // whatever Password holds.
            IsValid = Validate(() => !string.IsNullOrWhiteSpace(GroupName), nameMessage, nameof(GroupName))
                      & Validate(() => !IsPrivate || !string.IsNullOrWhiteSpace(Password), pinMessage, nameof(Password));
            if (!IsValid)
            {
                // With a blank name and a missing PIN, the name message is the one shown.
                ValidationMessage = string.IsNullOrWhiteSpace(GroupName) ? nameMessage : pinMessage;
                return;
            }

            IsBusy = true;
            // The password is trimmed and sent only for a closed group, otherwise null. The photo
            // is converted to base64 only when one is set.
            var result = await _createGroupService.CreateGroup(new CreateGroupDto
            {
                GroupName = GroupName.Trim(),
                Private = IsPrivate,
                Password = IsPrivate ? Password.Trim() : null,
                CustomerIds = _customerIds,
                MemberIds = Members.Select(x => x.Id).ToList(),
                AdminIds = Admins.Select(x => x.Id).ToList(),
                Image = GroupImage == null ? null : await _imageModelTransformService.GenerateBase64Image(GroupImage)
            }, GetCancellationToken(nameof(CreateGroupAsync)));
            // Cleared before the outcome is checked, so the create command is enabled again
            // whether or not creation succeeded.
            IsBusy = false;

            // A success that carries no Data is treated as a failure, and its errors are shown.
            if (!result.IsSuccess || result.Data == null)
            {
                await _popupNavigationService.ShowErrorsAsync(result.Errors);
                return;
            }

            // The organisations' step and this one give way to the new group's newsfeed.
            await NavigationService.NavigateAsync(NavigationRoutes.GoBackTwoPages + NavigationRoutes.GroupNewsfeed, new NavigationParameters
            {
                { NavigationParameterKeys.SelectedGroupId, result.Data.Id },
                { NavigationParameterKeys.RefreshMyGroups, true }
            });
        }
    }
}
