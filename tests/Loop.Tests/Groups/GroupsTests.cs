/*
 * Exercises the groups' view models through GroupsHost, which builds them from the app's own
 * service registrations and records every HTTP request to the social API and every navigation.
 * Each test opens a view model as navigation would and waits for its loading to settle. It then
 * runs a command and checks the requests sent (path, decoded query and body) and the routes and
 * parameters navigated to. Popups are never shown: a test plays back a popup's answer by calling
 * OnNavigatedTo with parameters built by GroupsHost.Back, which marks them as a back navigation.
 * The expected ids, names and counts come from the sample data the API serves.
 */
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Loop.App.Models.Groups;
using Loop.App.Utilities;
using Loop.App.ViewModels.Groups;
using Loop.App.ViewModels.Groups.Popups;
using Loop.Core.Social.Dto;
using Loop.Framework.Core.Navigation;
using Xunit;
using static Loop.Tests.Auth.AuthHost;

namespace Loop.Tests.Groups
{
    /// <summary>
    /// The groups' screens: the user's, suggested and moderated groups, joining (a closed group
    /// with its PIN), members, settings, mute settings and the group's actions.
    /// </summary>
    public class GroupsTests
    {
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so each test gets its own host,
        /// request log and navigation record.
        /// </summary>
        private readonly GroupsHost _host = new GroupsHost();

        [Fact]
        public async Task MyGroupsListsTheGroupsTheUserIsInAndOpensOnesNewsfeed()
        {
            var viewModel = _host.Open<MyGroupsViewModel>();
            // The list loads after OnNavigatedTo returns, so the test waits for both groups before
            // picking one.
            await UntilAsync(() => viewModel.Groups.Count == 2);

            await RunAsync(viewModel.NavigateToGroupTimelineCommand, () => _host.Navigation.Opened.Any(), viewModel.Groups[1]);

            // Exactly one Groups request may be made, and its query must filter with status=10.
            Assert.Contains("status=10", _host.RequestsTo("Groups").Single().Query);
            Assert.Equal(NavigationRoutes.GroupNewsfeed, _host.LastOpened.Route);
            Assert.Equal(202, _host.LastOpened.Parameters.GetValue<int>(NavigationParameterKeys.SelectedGroupId));
        }

        [Fact]
        public async Task SuggestedOpenGroupIsJoinedAndAClosedOneAsksForItsPin()
        {
            var viewModel = _host.Open<SuggestedGroupsViewModel>();
            // The null check allows for the list not existing until the suggestions have loaded.
            await UntilAsync(() => viewModel.SuggestedGroups?.Count == 2);
            var open = viewModel.SuggestedGroups[0];
            var closed = viewModel.SuggestedGroups[1];

            // Each run waits for its own navigation, so the open group's navigation is first in
            // the record and the closed group's is second.
            await RunAsync(viewModel.AcceptGroupInvitationCommand, () => _host.Navigation.Opened.Count == 1, open);
            await RunAsync(viewModel.AcceptGroupInvitationCommand, () => _host.Navigation.Opened.Count == 2, closed);

            Assert.Equal(NavigationRoutes.GroupNewsfeed, _host.Navigation.Opened[0].Route);
            Assert.True(_host.Navigation.Opened[0].Parameters.GetValue<bool>(NavigationParameterKeys.NeedsRefresh));
            // The joined open group leaves the suggestions, while the closed one stays because
            // joining it still needs its PIN.
            Assert.Equal(new[] { closed }, viewModel.SuggestedGroups);
            Assert.Equal(NavigationRoutes.ClosedGroupPIN, _host.LastOpened.Route);
            Assert.Same(closed, _host.LastOpened.Parameters.GetValue<ApiGroup>(NavigationParameterKeys.Group));
            // No join request is sent for the closed group; joining is left to the PIN screen.
            Assert.Empty(_host.RequestsTo("Groups/JoinGroup/205"));
        }

        [Fact]
        public async Task ClosedGroupWithAWrongPinIsRefusedAndWithItsPinOpens()
        {
            // The group is passed as a navigation parameter, the same way the suggestions screen
            // hands it on.
            var group = new ApiGroup { Id = 205, Name = "Theatre Staff", Private = true };
            var viewModel = _host.Open<ClosedGroupPINSetViewModel>(new NavigationParameters { { NavigationParameterKeys.Group, group } });

            // A wrong PIN must open the wrong-password popup instead of moving on.
            viewModel.PIN = "0000";
            await RunAsync(viewModel.JoinCommand, () => _host.Navigation.Opened.Count == 1);
            viewModel.PIN = "1234";
            await RunAsync(viewModel.JoinCommand, () => _host.Navigation.Opened.Count == 2);

            Assert.True(viewModel.IsManual);
            Assert.Equal(NavigationRoutes.ClosedGroupWrongPasswordPopup, _host.Navigation.Opened[0].Route);
            // The accepted PIN replaces the PIN screen with the newsfeed: the route goes back one
            // page and then opens GroupNewsfeed, asking for the user's groups to be refreshed.
            Assert.Equal(NavigationRoutes.GoBackOnePage + NavigationRoutes.GroupNewsfeed, _host.LastOpened.Route);
            Assert.True(_host.LastOpened.Parameters.GetValue<bool>(NavigationParameterKeys.RefreshMyGroups));
        }

        [Fact]
        public async Task ModeratingGroupsOpensAGroupAsItsModerator()
        {
            // The trust id picks whose groups are listed and reaches the request as the customerId
            // query value.
            var viewModel = _host.Open<ModeratingGroupsViewModel>(new NavigationParameters { { NavigationParameterKeys.TrustId, 1 } });
            await UntilAsync(() => viewModel.Groups.Count == 2);

            await RunAsync(viewModel.NavigateToGroupTimelineCommand, () => _host.Navigation.Opened.Any(), viewModel.Groups[0]);

            Assert.Contains("customerId=1", _host.RequestsTo("AdminSearch/GetGroups").Single().Query);
            // The newsfeed must open in moderator mode rather than as a member.
            Assert.Equal(GroupViewMode.Moderator, _host.LastOpened.Parameters.GetValue<GroupViewMode>(NavigationParameterKeys.GroupViewingMode));
        }

        [Fact]
        public async Task MemberAddedByHandIsRemovedOnceConfirmedAndOneFromTheRecordsOpensTheirProfile()
        {
            var viewModel = _host.Open<GroupMembersViewModel>(new NavigationParameters
            {
                { NavigationParameterKeys.SelectedGroupId, 201 },
                { NavigationParameterKeys.IsAdmin, true }
            });
            // Both lists must be loaded before a member is selected.
            await UntilAsync(() => viewModel.GroupMembers.Count == 3 && viewModel.GroupAdmins.Count == 1);

            // The same select command leads to different routes for the two members: the profile
            // for the third and the removal popup for the second.
            await RunAsync(viewModel.SelectMemberCommand, () => _host.Navigation.Opened.Count == 1, viewModel.GroupMembers[2]);
            await RunAsync(viewModel.SelectMemberCommand, () => _host.Navigation.Opened.Count == 2, viewModel.GroupMembers[1]);
            // The removal popup's confirmation is played back as a back navigation carrying
            // Remove, and only then is the removal request sent.
            viewModel.OnNavigatedTo(GroupsHost.Back(new NavigationParameters { { NavigationParameterKeys.Remove, true } }));
            await UntilAsync(() => _host.RequestsTo("Groups/RemoveGroupMember/201").Any());

            Assert.Equal(NavigationRoutes.UserProfile, _host.Navigation.Opened[0].Route);
            Assert.Equal(NavigationRoutes.GroupRemoveMemberPopup, _host.Navigation.Opened[1].Route);
            var removal = _host.RequestsTo("Groups/RemoveGroupMember/201").Single();
            Assert.Equal("1002", removal.Body);
            Assert.Contains("adminShouldStayAsMember=False", removal.Query);
        }

        [Fact]
        public async Task InvitationsToAnExistingGroupAreSentAndTheMembersReload()
        {
            // Id names the existing group the invitations go to.
            var viewModel = _host.Open<AddGroupMembersViewModel>(new NavigationParameters { { NavigationParameterKeys.Id, 201 } });
            await UntilAsync(() => viewModel.GroupMembers.Count == 1);

            viewModel.SelectGroupMemberCommand.Execute(viewModel.GroupMembers[0]);
            await RunAsync(viewModel.SaveCommand, () => _host.Navigation.WentBack.Any());

            Assert.Contains("1004", _host.RequestsTo("Groups/SendGroupInvites").Single().Body);
            // Going back must ask the previous screen to reload.
            Assert.True(_host.Navigation.WentBack.Single().GetValue<bool>(NavigationParameterKeys.NeedsRefresh));
        }

        [Fact]
        public async Task GroupSettingsRefuseAnEmptyNameAndSaveANewOne()
        {
            var viewModel = _host.Open<GroupSettingsViewModel>(new NavigationParameters { { NavigationParameterKeys.SelectedGroupId, 201 } });
            // An edited name comes back as a back navigation; with an empty name, Done must open
            // the warning popup instead of saving.
            viewModel.OnNavigatedTo(GroupsHost.Back(new NavigationParameters { { NavigationParameterKeys.EditName, "" } }));
            await RunAsync(viewModel.DoneCommand, () => _host.Navigation.Opened.Any());
            viewModel.OnNavigatedTo(GroupsHost.Back(new NavigationParameters { { NavigationParameterKeys.EditName, "Ward 7" } }));
            await RunAsync(viewModel.DoneCommand, () => _host.Navigation.WentBack.Any());

            Assert.Equal(NavigationRoutes.PageSettingsWarningPopup, _host.LastOpened.Route);
            // The new name is sent as a JSON string, which is why the body holds the quotes.
            Assert.Equal("\"Ward 7\"", _host.RequestsTo("Groups/UpdateGroupDisplayName/201").Single().Body);
        }

        [Fact]
        public async Task MuteSettingsRefuseAWeekdayWindowThatEndsBeforeItStarts()
        {
            var viewModel = _host.Open<MuteSettingsViewModel>(new NavigationParameters { { NavigationParameterKeys.SelectedGroupId, 201 } });
            // The page is ready once its settings request has been sent and it is no longer busy.
            await UntilAsync(() => !viewModel.IsBusy && _host.RequestsTo("MuteSettings").Any());

            viewModel.AreWeekdaysMuted = true;
            // A window from 20:00 to 07:00 ends before it starts, so Save must leave IsValid false
            // and post nothing, which the single POST below confirms.
            viewModel.StartTimeWeekDay = new System.TimeSpan(20, 0, 0);
            viewModel.EndTimeWeekDay = new System.TimeSpan(7, 0, 0);
            viewModel.SaveCommand.Execute(null);
            var refused = !viewModel.IsValid;
            // With 22:00 as the end the window is valid, and the saved body carries the start time
            // as a time-of-day string.
            viewModel.EndTimeWeekDay = new System.TimeSpan(22, 0, 0);
            await RunAsync(viewModel.SaveCommand, () => _host.Navigation.WentBack.Any());

            Assert.True(refused);
            var saved = _host.Requests.Single(r => r.Method == HttpMethod.Post && r.Path == "MuteSettings");
            Assert.Contains("\"WeekdayStart\":\"20:00:00\"", saved.Body);
        }

        [Fact]
        public async Task MuteSettingsThatFailToLoadLeaveThePageToBeSaved()
        {
            // Loading the mute settings fails with a server error, yet the page must still be able
            // to save.
            _host.Answer(HttpMethod.Get, "MuteSettings", "", System.Net.HttpStatusCode.InternalServerError);
            var viewModel = _host.Open<MuteSettingsViewModel>(new NavigationParameters { { NavigationParameterKeys.SelectedGroupId, 201 } });
            await UntilAsync(() => !viewModel.IsBusy && _host.RequestsTo("MuteSettings").Any());

            viewModel.AreWeekendsMuted = true;
            // Saving after the failed load must still post the changed weekend flag and go back.
            await RunAsync(viewModel.SaveCommand, () => _host.Navigation.WentBack.Any());

            Assert.Contains("\"WeekendMuted\":true", _host.Requests.Single(r => r.Method == HttpMethod.Post && r.Path == "MuteSettings").Body);
        }

        [Fact]
        public async Task LeavingAGroupIsConfirmedBeforeTheActionsHandItOn()
        {
            var actions = _host.Open<GroupActionsPopupViewModel>(new NavigationParameters
            {
                { NavigationParameterKeys.SelectedGroupId, 202 },
                { NavigationParameterKeys.IsMember, true }
            });

            // Leave must first open the confirmation popup rather than go back.
            await RunAsync(actions.LeaveGroupCommand, () => _host.Navigation.Opened.Any());
            // The popup's answer is played back with the group id under LeaveGroup, and the
            // actions then go back handing that id on.
            actions.OnNavigatedTo(GroupsHost.Back(new NavigationParameters { { NavigationParameterKeys.LeaveGroup, 202 } }));
            await UntilAsync(() => _host.Navigation.WentBack.Any());

            Assert.True(actions.CanLeaveGroup);
            Assert.Equal(NavigationRoutes.ActionCancelConfirmationPopup, _host.LastOpened.Route);
            Assert.Equal(202, _host.Navigation.WentBack.Single().GetValue<int>(NavigationParameterKeys.LeaveGroup));
        }

        [Fact]
        public async Task GroupPostOptionsFollowTheViewersRoleAndCommentsAreTurnedOffForAnAdmin()
        {
            var post = new GroupPostDto { PostId = 801, Body = "Handover moved to 07:45 from Monday." };
            // Each call opens a fresh options view model for the same post, differing only in the
            // viewer's role.
            GroupPostOptionsPopupViewModel Options(bool isAuthor, bool isAdmin) => _host.Open<GroupPostOptionsPopupViewModel>(new NavigationParameters
            {
                { NavigationParameterKeys.FeedPost, post },
                { NavigationParameterKeys.IsAuthor, isAuthor },
                { NavigationParameterKeys.IsAdmin, isAdmin }
            });
            // ToggleCommenting is answered here with an empty OK body, so the result does not
            // depend on the API's own answer.
            _host.Answer(HttpMethod.Post, "GroupPosts/ToggleCommenting", "");
            var author = Options(true, false);
            var reader = Options(false, false);
            var admin = Options(false, true);

            await RunAsync(admin.ToggleCommentingCommand, () => _host.Navigation.WentBack.Any());

            // The author may edit and remove but may not report or turn comments off; a reader may
            // only report; an admin may remove and turn comments off but may not edit.
            Assert.True(author.ShowEditOption && author.ShowRemoveOption && !author.ShowReportOption && !author.CanDisablePostCommentsOption);
            Assert.True(!reader.ShowEditOption && !reader.ShowRemoveOption && reader.ShowReportOption);
            Assert.True(!admin.ShowEditOption && admin.ShowRemoveOption && admin.CanDisablePostCommentsOption);
            // The request must ask for comments to be disabled, and the going-back parameters must
            // report them as disabled.
            Assert.Contains("\"Disable\":true", _host.RequestsTo("GroupPosts/ToggleCommenting").Single().Body);
            Assert.True(_host.Navigation.WentBack.Single().GetValue<bool>(NavigationParameterKeys.AreCommentsDisabled));
        }

        [Fact]
        public async Task GroupNewsfeedLetsSomeoneNotInItJoinAClosedGroupWithItsPin()
        {
            var viewModel = _host.Open<GroupNewsfeedViewModel>(new NavigationParameters { { NavigationParameterKeys.SelectedGroupId, 205 } });
            // Both the group info and the busy flag must settle before joining, because the modes
            // checked below depend on the loaded group.
            await UntilAsync(() => viewModel.IsGroupInfoLoaded && !viewModel.IsBusy);

            // Joining from the newsfeed opens the PIN screen with the group, as joining from the
            // suggestions does.
            await RunAsync(viewModel.JoinToGroupCommand, () => _host.Navigation.Opened.Any());

            Assert.True(viewModel.IsNonMemberMode && viewModel.IsPrivate);
            Assert.Equal("Theatre Staff", viewModel.GroupName);
            Assert.Equal(NavigationRoutes.ClosedGroupPIN, _host.LastOpened.Route);
            Assert.Equal(205, _host.LastOpened.Parameters.GetValue<ApiGroup>(NavigationParameterKeys.Group).Id);
        }

        [Fact]
        public async Task LeavingAGroupFromItsNewsfeedTellsTheGroupsToReload()
        {
            var viewModel = _host.Open<GroupNewsfeedViewModel>(new NavigationParameters { { NavigationParameterKeys.SelectedGroupId, 201 } });
            await UntilAsync(() => viewModel.IsGroupInfoLoaded && !viewModel.IsBusy);

            // The leave confirmation comes back as a back navigation with the group id; the
            // newsfeed then sends one leave request and goes back.
            viewModel.OnNavigatedTo(GroupsHost.Back(new NavigationParameters { { NavigationParameterKeys.LeaveGroup, 201 } }));
            await UntilAsync(() => _host.Navigation.WentBack.Any());

            Assert.True(viewModel.IsMemberMode && viewModel.IsAdmin);
            Assert.Single(_host.RequestsTo("Groups/LeaveGroup/201"));
            // Going back must ask for the user's groups to reload.
            Assert.True(_host.Navigation.WentBack.Single().GetValue<bool>(NavigationParameterKeys.RefreshMyGroups));
        }
    }
}
