/*
 * Holds a group's action popup: the flags that decide which actions show, and one command per
 * action. Navigation commands come from the base NavigateCommand, with a route and, for some
 * actions, a callback that adds parameters. Leave and Delete come from the base ConfirmCommand
 * instead. The class also supplies the key that holds the group id and the keys that carry a
 * confirmed answer. ReadParameters fills the flags from the navigation parameters.
 */
using Loop.App.Utilities;
using Loop.App.ViewModels.Pages.Popups;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Groups.Popups
{
    /// <summary>
    /// The actions on a group: its members and photos; its mute settings for a member; its
    /// settings, invitations and insights for an admin; leaving it for a member of a group that
    /// was not made from the organisation's records; deleting it for its creator. Leaving and
    /// deleting ask for confirmation; once confirmed, this popup closes with the group's id for the
    /// newsfeed below to act.
    /// </summary>
    public class GroupActionsPopupViewModel : ActionsPopupViewModel
    {
        private string _groupName;
        private bool _isAdmin;
        private bool _isMember;
        private bool _canLeaveGroup;
        private bool _canDeleteGroup;
        private IAsyncCommand _membersCommand;
        private IAsyncCommand _photosCommand;
        private IAsyncCommand _muteSettingsCommand;
        private IAsyncCommand _settingsCommand;
        private IAsyncCommand _inviteMembersCommand;
        private IAsyncCommand _insightsCommand;
        private IAsyncCommand _leaveGroupCommand;
        private IAsyncCommand _deleteGroupCommand;

        public GroupActionsPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public string GroupName { get => _groupName; set => SetProperty(ref _groupName, value); }

        public bool IsAdmin { get => _isAdmin; set => SetProperty(ref _isAdmin, value); }

        public bool IsMember { get => _isMember; set => SetProperty(ref _isMember, value); }

        public bool CanLeaveGroup { get => _canLeaveGroup; set => SetProperty(ref _canLeaveGroup, value); }

        public bool CanDeleteGroup { get => _canDeleteGroup; set => SetProperty(ref _canDeleteGroup, value); }

        /// <summary>
        /// The members list receives the caller's IsAdmin flag.
        /// </summary>
        public IAsyncCommand MembersCommand => _membersCommand ??= NavigateCommand(NavigationRoutes.GroupMembers,
            p => p.Add(NavigationParameterKeys.IsAdmin, IsAdmin));

        /// <summary>
        /// The images collection is opened with ShowPageImages set to false.
        /// </summary>
        public IAsyncCommand PhotosCommand => _photosCommand ??= NavigateCommand(NavigationRoutes.ImagesCollection,
            p => p.Add(NavigationParameterKeys.ShowPageImages, false));

        public IAsyncCommand MuteSettingsCommand => _muteSettingsCommand ??= NavigateCommand(NavigationRoutes.MuteGroupSettings);

        public IAsyncCommand SettingsCommand => _settingsCommand ??= NavigateCommand(NavigationRoutes.GroupSettings);

        /// <summary>
        /// Unlike the other actions, this one passes the base Id explicitly, under the plain Id
        /// key.
        /// </summary>
        public IAsyncCommand InviteMembersCommand => _inviteMembersCommand ??= NavigateCommand(NavigationRoutes.AddGroupMembers,
            p => p.Add(NavigationParameterKeys.Id, Id));

        public IAsyncCommand InsightsCommand => _insightsCommand ??= NavigateCommand(NavigationRoutes.Insights);

        /// <summary>
        /// Leave and Delete share one confirmation path. They differ only in the action type and
        /// the three strings handed to ConfirmCommand.
        /// </summary>
        public IAsyncCommand LeaveGroupCommand => _leaveGroupCommand ??= ConfirmCommand(
            ConfirmationPopupActionType.LeaveGroup, "LeaveGroup", "LeaveGroupConfirmation", "Leave");

        public IAsyncCommand DeleteGroupCommand => _deleteGroupCommand ??= ConfirmCommand(
            ConfirmationPopupActionType.DeleteGroup, "DeleteGroup", "DeleteGroupConfirmation", "Delete");

        /// <summary>
        /// Names SelectedGroupId as the key of this popup's id.
        /// </summary>
        protected override string IdKey => NavigationParameterKeys.SelectedGroupId;

        /// <summary>
        /// Lists the two keys that can carry a confirmed answer: LeaveGroup and DeleteGroup.
        /// </summary>
        protected override string[] AnswerKeys => new[] { NavigationParameterKeys.LeaveGroup, NavigationParameterKeys.DeleteGroup };

        protected override void ReadParameters(INavigationParameters parameters)
        {
            GroupName = parameters.GetValue<string>(NavigationParameterKeys.GroupName);
            IsAdmin = parameters.GetValue<bool>(NavigationParameterKeys.IsAdmin);
            IsMember = parameters.GetValue<bool>(NavigationParameterKeys.IsMember);
            // Leaving needs membership and a group not marked automated. For example, a member of
            // an automated group gets false.
            CanLeaveGroup = IsMember && !parameters.GetValue<bool>(NavigationParameterKeys.IsAutomatedGroup);
            // Deleting depends only on whether the current user created the group, not on
            // membership or admin rights.
            CanDeleteGroup = parameters.GetValue<bool>(NavigationParameterKeys.IsGroupCreatedByCurrentUser);
        }
    }
}
