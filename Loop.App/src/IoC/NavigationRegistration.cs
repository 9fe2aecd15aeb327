/*
 * Builds the app's route table at startup. ConfigureNavigation works through the feature areas in
 * turn and makes one NavigationRegistry.RegisterForNavigation call per screen or popup, passing
 * the same IServiceCollection it was given each time. The using list imports a Pages namespace and
 * a ViewModels namespace for each feature. For common popups and pay period confirmation it also
 * imports Loop.Presentation namespaces, so the unqualified type names below can resolve from any
 * of these. The class keeps no state of its own, and the collection passed in is the only thing
 * the calls share. Calls are grouped by feature under short section comments, usually with popups
 * ahead of full pages.
 */
using Loop.App.Pages.AccountAssociation;
using Loop.App.Pages.Authentication;
using Loop.App.Pages.Authentication.Popups;
using Loop.App.Pages.Common;
using Loop.App.Pages.Connections;
using Loop.App.Pages.Connections.Popups;
using Loop.App.Pages.GlobalSearch;
using Loop.App.Pages.Groups;
using Loop.App.Pages.Groups.Popups;
using Loop.App.Pages.HomeMenu;
using Loop.App.Pages.HomeMenu.Popups;
using Loop.App.Pages.Insights;
using Loop.App.Pages.Leave;
using Loop.App.Pages.Leave.Popups;
using Loop.App.Pages.Menu;
using Loop.App.Pages.Menu.Popups;
using Loop.App.Pages.Messages;
using Loop.App.Pages.Messages.Popups;
using Loop.App.Pages.Newsfeed;
using Loop.App.Pages.Newsfeed.Popups;
using Loop.App.Pages.Organisations;
using Loop.App.Pages.Organisations.Popups;
using Loop.App.Pages.OrganizationControls;
using Loop.App.Pages.OrganizationControls.Popups;
using Loop.App.Pages.Pages;
using Loop.App.Pages.Pages.Popups;
using Loop.App.Pages.Photos;
using Loop.App.Pages.Photos.Popups;
using Loop.App.Pages.Reports;
using Loop.App.Pages.RequestDuty;
using Loop.App.Pages.RequestDuty.Popups;
using Loop.App.Pages.Roster;
using Loop.App.Pages.Roster.Popups;
using Loop.App.Pages.Unconnected;
using Loop.App.Pages.Unconnected.Popups;
using Loop.App.Pages.UserProfile;
using Loop.App.Pages.UserProfile.Popups;
using Loop.App.Pages.CallOuts;
using Loop.App.Pages.CallOuts.Popups;
using Loop.App.Pages.BankDuties;
using Loop.App.Pages.BankDuties.Popups;
using Loop.App.Pages.CloudStaff;
using Loop.App.Pages.CloudStaff.Popups;
using Loop.App.Pages.PayPeriodConfirmation;
using Loop.App.Pages.PayPeriodConfirmation.Popups;
using Loop.App.Pages.TimeClocks;
using Loop.App.Pages.TimeClocks.Popups;
using Loop.App.Pages.RecordAvailability;
using Loop.App.Pages.RecordAvailability.Popups;
using Loop.App.Pages.BankDuties.UnitPreferences;
using Loop.App.Utilities;
using Loop.App.ViewModels.AccountAssociation;
using Loop.App.ViewModels.Authentication;
using Loop.App.ViewModels.Authentication.Popups;
using Loop.App.ViewModels.Common;
using Loop.App.ViewModels.Connections;
using Loop.App.ViewModels.Connections.Popups;
using Loop.App.ViewModels.Controls.Popups;
using Loop.App.ViewModels.GlobalSearch;
using Loop.App.ViewModels.Groups;
using Loop.App.ViewModels.Groups.Popups;
using Loop.App.ViewModels.Home;
using Loop.App.ViewModels.Home.Popups;
using Loop.App.ViewModels.Insights;
using Loop.App.ViewModels.Leave;
using Loop.App.ViewModels.Leave.Popups;
using Loop.App.ViewModels.Menu;
using Loop.App.ViewModels.Menu.Popups;
using Loop.App.ViewModels.Messages;
using Loop.App.ViewModels.Messages.Popups;
using Loop.App.ViewModels.Newsfeed;
using Loop.App.ViewModels.Newsfeed.Popups;
using Loop.App.ViewModels.Organisations;
using Loop.App.ViewModels.Organisations.Popups;
using Loop.App.ViewModels.OrganizationControls;
using Loop.App.ViewModels.OrganizationControls.Popups;
using Loop.App.ViewModels.Pages;
using Loop.App.ViewModels.Pages.Popups;
using Loop.App.ViewModels.Photos;
using Loop.App.ViewModels.Photos.Popups;
using Loop.App.ViewModels.Reports;
using Loop.App.ViewModels.RequestDuty;
using Loop.App.ViewModels.RequestDuty.Popups;
using Loop.App.ViewModels.Roster;
using Loop.App.ViewModels.Roster.Popups;
using Loop.App.ViewModels.Unconnected;
using Loop.App.ViewModels.Unconnected.Popups;
using Loop.App.ViewModels.UserProfile;
using Loop.App.ViewModels.UserProfile.Popups;
using Loop.App.ViewModels.CallOuts;
using Loop.App.ViewModels.CallOuts.Popups;
using Loop.App.ViewModels.BankDuties;
using Loop.App.ViewModels.BankDuties.Popups;
using Loop.App.ViewModels.CloudStaff;
using Loop.App.ViewModels.CloudStaff.Popups;
using Loop.App.ViewModels.PayPeriodConfirmations;
using Loop.App.ViewModels.TimeClocks;
using Loop.App.ViewModels.TimeClocks.Popups;
using Loop.App.ViewModels.RecordAvailability;
using Loop.App.ViewModels.RecordAvailability.Popups;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.PayPeriodConfirmation;
using Loop.Presentation.Common.Popups;
using Loop.Presentation.PayPeriodConfirmation.Popups;
using Microsoft.Extensions.DependencyInjection;
using Xamarin.Forms;
using NotificationsOptionsPopupPage = Loop.App.Pages.HomeMenu.Popups.NotificationsOptionsPopupPage;
using NotificationsOptionsPopupViewModel = Loop.App.ViewModels.Home.Popups.NotificationsOptionsPopupViewModel;

namespace Loop.App.IoC
{
    /// <summary>
    /// Startup registration of every navigable screen and popup. Each call pairs a view type, and
    /// usually a view model type, with a route constant from NavigationRoutes. The route is passed
    /// in, not taken from the class name, so renaming a page or view model leaves its route
    /// unchanged, and the reverse holds too.
    /// </summary>
    public static class NavigationRegistration
    {
        /// <summary>
        /// Extension method on IServiceCollection that only adds registrations. It must run before
        /// the service provider is built, because a provider built from this collection does not
        /// see services added to it afterwards. It returns void, so it cannot be chained with other
        /// configuration calls.
        /// </summary>
        public static void ConfigureNavigation(this IServiceCollection services)
        {
            // Xamarin.Forms NavigationPage is registered under NavigationRoutes.Navigation using
            // the single type argument form. It is the only entry here with no view model paired
            // to it.
            NavigationRegistry.RegisterForNavigation<NavigationPage>(services, NavigationRoutes.Navigation);

            //AccountAssociation
            NavigationRegistry.RegisterForNavigation<AssociateAccountsPage, AssociateAccountsViewModel>(services, NavigationRoutes.AssociateAccounts);
            // Several routes below do not follow their page's class name, for example AboutPage
            // under AboutApp and HomePage under HomeMenu. Search by the route constant as well as
            // by the class name when tracing a screen.
            NavigationRegistry.RegisterForNavigation<AssociateAccountsSuccessPage, AssociateAccountsSuccessViewModel>(services, NavigationRoutes.AssociateAccountsSuccess);
            // Each call fixes its type arguments and NavigationRoutes member at compile time.
            // Deleting or renaming a page, view model or route constant therefore breaks the build
            // at that call, rather than showing up as a failed navigation at run time.
            NavigationRegistry.RegisterForNavigation<ConnectOrganizationPage, ConnectOrganizationViewModel>(services, NavigationRoutes.ConnectOrganization);
            // Onboarding is registered in the AccountAssociation group, next to
            // ConnectOrganization, not with the Authentication screens that follow. Look here when
            // tracing the onboarding route.
            NavigationRegistry.RegisterForNavigation<OnboardingPage, OnboardingViewModel>(services, NavigationRoutes.Onboarding);

            //Authentication
            NavigationRegistry.RegisterForNavigation<AuthenticationErrorPopupPage, AuthenticationErrorPopupViewModel>(services, NavigationRoutes.AuthenticationErrorPopup);
            // The route is EmailVerificationSent, with no Popup suffix, even though the type is a
            // popup page. Route names here do not reliably show whether a target is a popup, so go
            // by the registered type.
            NavigationRegistry.RegisterForNavigation<EmailVerificationSentPopupPage, EmailVerificationSentPopupViewModel>(services, NavigationRoutes.EmailVerificationSent);
            // RegistrationProcessExitPopup and UnauthorizedAccessPopup keep the Popup suffix on
            // their routes, unlike EmailVerificationSent above. Copy each route from
            // NavigationRoutes rather than building it from the page name.
            NavigationRegistry.RegisterForNavigation<RegistrationProcessExitPopupPage, RegistrationProcessExitPopupViewModel>(services, NavigationRoutes.RegistrationProcessExitPopup);
            // UnauthorizedAccessPopup is a different route from UnauthorizedInfoPopup in the Home
            // group and NoAccessPopup in the Roster group. Each has its own page and view model,
            // so changing one leaves the other two unchanged.
            NavigationRegistry.RegisterForNavigation<UnauthorizedAccessPopupPage, UnauthorizedAccessPopupViewModel>(services, NavigationRoutes.UnauthorizedAccessPopup);
            // From here to the end of the Authentication group every registration is a full page:
            // loading, authentication, blocked user, the email verification pages and the
            // registration landing.
            NavigationRegistry.RegisterForNavigation<AuthenticationLoadingPage, AuthenticationLoadingViewModel>(services, NavigationRoutes.AuthenticationLoading);
            NavigationRegistry.RegisterForNavigation<AuthenticationPage, AuthenticationViewModel>(services, NavigationRoutes.Authentication);
            // BlockedUser has its own route, separate from BlockedConnections in the Connections
            // group and BlockPeople in the Organization Control group. Those register different
            // page and view model pairs.
            NavigationRegistry.RegisterForNavigation<BlockedUserPage, BlockedUserViewModel>(services, NavigationRoutes.BlockedUser);
            // The email verification flow registers four page routes, Failed, the plain
            // EmailVerification, Resend and Success, plus the EmailVerificationSent popup above.
            // Each is paired with a view model of the same stem.
            NavigationRegistry.RegisterForNavigation<EmailVerificationFailedPage, EmailVerificationFailedViewModel>(services, NavigationRoutes.EmailVerificationFailed);
            NavigationRegistry.RegisterForNavigation<EmailVerificationPage, EmailVerificationViewModel>(services, NavigationRoutes.EmailVerification);
            NavigationRegistry.RegisterForNavigation<EmailVerificationResendPage, EmailVerificationResendViewModel>(services, NavigationRoutes.EmailVerificationResend);
            NavigationRegistry.RegisterForNavigation<EmailVerificationSuccessPage, EmailVerificationSuccessViewModel>(services, NavigationRoutes.EmailVerificationSuccess);
            // RegistrationLanding closes the Authentication group. RegistrationProcessExitPopup,
            // earlier in the group, is a separate popup route with its own view model.
            NavigationRegistry.RegisterForNavigation<RegistrationLandingPage, RegistrationLandingViewModel>(services, NavigationRoutes.RegistrationLanding);

            //Common
            NavigationRegistry.RegisterForNavigation<ErrorPopupPage, ErrorPopupViewModel>(services, NavigationRoutes.ErrorPopup);
            // This is a view type, not a page, and its namespace is not imported. The partly
            // qualified Views.Controls.Popups name is resolved outward from the enclosing
            // Loop.App.IoC namespace, so moving this file to another namespace can change or break
            // what it binds to. Its view model comes from the imported
            // Loop.App.ViewModels.Controls.Popups namespace.
            NavigationRegistry.RegisterForNavigation<Views.Controls.Popups.CopyableLabelPopupView, CopyableLabelPopupViewModel>(services, NavigationRoutes.CopyableLabelPopup);
            // MediaOptionsPopup is registered in the Common group, not under Photos or Messages. A
            // change to its view model applies wherever its route is opened from.
            NavigationRegistry.RegisterForNavigation<MediaOptionsPopupPage, MediaOptionsPopupViewModel>(services, NavigationRoutes.MediaOptionsPopup);
            // The date, date range and time range pickers are three separate registrations. The
            // single date picker is not reused for ranges, and each picker has its own view model.
            NavigationRegistry.RegisterForNavigation<DatePickerPopupPage, DatePickerPopupViewModel>(services, NavigationRoutes.DatePickerPopup);
            NavigationRegistry.RegisterForNavigation<DateRangePickerPopupPage, DateRangePickerPopupViewModel>(services, NavigationRoutes.DateRangePickerPopup);
            NavigationRegistry.RegisterForNavigation<TimeRangePickerPopupPage, TimeRangePickerPopupViewModel>(services, NavigationRoutes.TimeRangePickerPopup);
            // The view model name spells PopUp with a capital U, while the page type and the route
            // spell Popup. Generic arguments must match the declared names exactly, so a search
            // for ValidationErrorPopupViewModel will not find this type.
            NavigationRegistry.RegisterForNavigation<ValidationErrorPopupPage, ValidationErrorPopUpViewModel>(services, NavigationRoutes.ValidationErrorPopup);
            // ActionCancelConfirmationPopup is the last Common registration. Its route carries no
            // feature name, unlike most confirmation popups in the feature groups below.
            NavigationRegistry.RegisterForNavigation<ActionCancelConfirmationPopupPage, ActionCancelConfirmationPopupViewModel>(services, NavigationRoutes.ActionCancelConfirmationPopup);

            //Connections
            NavigationRegistry.RegisterForNavigation<ApprovedConnectionOptionsPopupPage, ApprovedConnectionOptionsPopupViewModel>(services, NavigationRoutes.ApprovedConnectionOptionsPopup);
            // ApprovedConnectionsMenuOptionsPopup, with plural Connections and a Menu part, and
            // ApprovedConnectionOptionsPopup just above are two routes with different view models.
            // The names differ only in those parts, so check which one a caller uses.
            NavigationRegistry.RegisterForNavigation<ApprovedConnectionsMenuOptionsPopupPage, ApprovedConnectionsMenuOptionsPopupViewModel>(services, NavigationRoutes.ApprovedConnectionsMenuOptionsPopup);
            // BlockConnectionPopup and RemoveConnectionPopup are separate registrations, each with
            // its own view model. They do not share a route.
            NavigationRegistry.RegisterForNavigation<BlockConnectionPopupPage, BlockConnectionPopupViewModel>(services, NavigationRoutes.BlockConnectionPopup);
            NavigationRegistry.RegisterForNavigation<RemoveConnectionPopupPage, RemoveConnectionPopupViewModel>(services, NavigationRoutes.RemoveConnectionPopup);
            // RequestedConnectionPopup, with singular Connection, and the RequestedConnections
            // page further down are registered separately, each with its own view model.
            NavigationRegistry.RegisterForNavigation<RequestedConnectionPopupPage, RequestedConnectionPopupViewModel>(services, NavigationRoutes.RequestedConnectionPopup);
            // The Connections group then registers its pages: approved, blocked, the main
            // Connections page, pending, profile, requested, search and suggested. Each is paired
            // with a view model of matching name.
            NavigationRegistry.RegisterForNavigation<ApprovedConnectionsPage, ApprovedConnectionsViewModel>(services, NavigationRoutes.ApprovedConnections);
            NavigationRegistry.RegisterForNavigation<BlockedConnectionsPage, BlockedConnectionsViewModel>(services, NavigationRoutes.BlockedConnections);
            NavigationRegistry.RegisterForNavigation<ConnectionsPage, ConnectionsViewModel>(services, NavigationRoutes.Connections);
            NavigationRegistry.RegisterForNavigation<PendingConnectionsPage, PendingConnectionsViewModel>(services, NavigationRoutes.PendingConnections);
            // ProfileConnections is its own route and view model, apart from ApprovedConnections
            // and the main Connections page.
            NavigationRegistry.RegisterForNavigation<ProfileConnectionsPage, ProfileConnectionsViewModel>(services, NavigationRoutes.ProfileConnections);
            NavigationRegistry.RegisterForNavigation<RequestedConnectionsPage, RequestedConnectionsViewModel>(services, NavigationRoutes.RequestedConnections);
            NavigationRegistry.RegisterForNavigation<SearchConnectionsPage, SearchConnectionsViewModel>(services, NavigationRoutes.SearchConnections);
            NavigationRegistry.RegisterForNavigation<SuggestedConnectionsPage, SuggestedConnectionsViewModel>(services, NavigationRoutes.SuggestedConnections);

            //Global Search
            NavigationRegistry.RegisterForNavigation<GlobalSearchPage, GlobalSearchViewModel>(services, NavigationRoutes.GlobalSearch);

            //Groups
            NavigationRegistry.RegisterForNavigation<ClosedGroupWrongPasswordPopupPage, ClosedGroupWrongPasswordPopupViewModel>(services, NavigationRoutes.ClosedGroupWrongPasswordPopup);
            // GroupActionsPopup and GroupsOptionsPopup further down, with plural Groups, are
            // distinct routes bound to different view models.
            NavigationRegistry.RegisterForNavigation<GroupActionsPopupPage, GroupActionsPopupViewModel>(services, NavigationRoutes.GroupActionsPopup);
            NavigationRegistry.RegisterForNavigation<GroupInfoPopupPage, GroupInfoPopupViewModel>(services, NavigationRoutes.GroupInfoPopup);
            // GroupNewsfeedInfoPopup differs from GroupInfoPopup just above and from
            // PageNewsfeedInfoPopup in the Pages group. All three register separate view models.
            NavigationRegistry.RegisterForNavigation<GroupNewsfeedInfoPopupPage, GroupNewsfeedInfoPopupViewModel>(services, NavigationRoutes.GroupNewsfeedInfoPopup);
            // Three post options popups are registered across the groups: GroupPostOptionsPopup
            // here, PostOptionsPopup under Newsfeed and PagePostOptionsPopup under Pages. Each is
            // bound to its own view model.
            NavigationRegistry.RegisterForNavigation<GroupPostOptionsPopupPage, GroupPostOptionsPopupViewModel>(services, NavigationRoutes.GroupPostOptionsPopup);
            // Removing a group member involves two routes, GroupRemoveMemberPopup and
            // GroupRemoveMemberConfirmationPopup on the next line, each with its own view model.
            NavigationRegistry.RegisterForNavigation<GroupRemoveMemberPopupPage, GroupRemoveMemberPopupViewModel>(services, NavigationRoutes.GroupRemoveMemberPopup);
            NavigationRegistry.RegisterForNavigation<GroupRemoveMemberConfirmationPopupPage, GroupRemoveMemberConfirmationPopupViewModel>(services, NavigationRoutes.GroupRemoveMemberConfirmationPopup);
            NavigationRegistry.RegisterForNavigation<GroupsOptionsPopupPage, GroupsOptionsPopupViewModel>(services, NavigationRoutes.GroupsOptionsPopup);
            // RemoveGroupPostConfirmPopup puts Remove first, the Pages group uses
            // PageRemovePostConfirmationPopup, and Newsfeed uses PostRemoveConfirmPopup. The three
            // route names use different word orders, so search for each spelling separately.
            NavigationRegistry.RegisterForNavigation<RemoveGroupPostConfirmPopupPage, RemoveGroupPostConfirmPopupViewModel>(services, NavigationRoutes.RemoveGroupPostConfirmPopup);
            // The Groups group's full pages start here and run through SuggestedGroups. The popups
            // of the group are all listed above.
            NavigationRegistry.RegisterForNavigation<AddGroupMembersPage, AddGroupMembersViewModel>(services, NavigationRoutes.AddGroupMembers);
            // The page is ClosedGroupPINSetPage but the route is ClosedGroupPIN.
            NavigationRegistry.RegisterForNavigation<ClosedGroupPINSetPage, ClosedGroupPINSetViewModel>(services, NavigationRoutes.ClosedGroupPIN);
            NavigationRegistry.RegisterForNavigation<CreateGroupPage, CreateGroupViewModel>(services, NavigationRoutes.CreateGroup);
            NavigationRegistry.RegisterForNavigation<GroupInvitesPage, GroupInvitesViewModel>(services, NavigationRoutes.GroupInvites);
            NavigationRegistry.RegisterForNavigation<GroupMembersPage, GroupMembersViewModel>(services, NavigationRoutes.GroupMembers);
            // GroupNewsfeed is a separate route from the Newsfeed group's screens and from
            // PageNewsfeed in the Pages group. Each binds its own view model.
            NavigationRegistry.RegisterForNavigation<GroupNewsfeedPage, GroupNewsfeedViewModel>(services, NavigationRoutes.GroupNewsfeed);
            // GroupSettings is distinct from MuteGroupSettings below, which binds
            // MuteSettingsPage. The two are separate routes with separate view models.
            NavigationRegistry.RegisterForNavigation<GroupSettingsPage, GroupSettingsViewModel>(services, NavigationRoutes.GroupSettings);
            // Groups, MyGroups, ModeratingGroups and SuggestedGroups are four separate list
            // routes. The Pages group repeats the same four-way split as Pages, MyPages,
            // ModeratingPages and SuggestedPages.
            NavigationRegistry.RegisterForNavigation<GroupsPage, GroupsViewModel>(services, NavigationRoutes.Groups);
            NavigationRegistry.RegisterForNavigation<ModeratingGroupsPage, ModeratingGroupsViewModel>(services, NavigationRoutes.ModeratingGroups);
            // MuteSettingsPage is registered under MuteGroupSettings. The route name carries the
            // Group qualifier and the type name does not.
            NavigationRegistry.RegisterForNavigation<MuteSettingsPage, MuteSettingsViewModel>(services, NavigationRoutes.MuteGroupSettings);
            NavigationRegistry.RegisterForNavigation<MyGroupsPage, MyGroupsViewModel>(services, NavigationRoutes.MyGroups);
            NavigationRegistry.RegisterForNavigation<SuggestedGroupsPage, SuggestedGroupsViewModel>(services, NavigationRoutes.SuggestedGroups);

            //Home
            NavigationRegistry.RegisterForNavigation<LogoutPopupPage, LogoutPopupViewModel>(services, NavigationRoutes.LogoutPopup);
            // NotificationsOptionsPopupPage and NotificationsOptionsPopupViewModel bind through
            // the using aliases at the top of the file. Those aliases pin them to the
            // HomeMenu.Popups and Home.Popups types, even if another imported namespace declares a
            // type with the same name. Keep the aliases if this line is moved or the imports
            // change.
            NavigationRegistry.RegisterForNavigation<NotificationsOptionsPopupPage, NotificationsOptionsPopupViewModel>(services, NavigationRoutes.NotificationsOptionsPopup);
            // NotificationPopup is a different route from NotificationsOptionsPopup above and from
            // the Notifications page below. All three bind different view models.
            NavigationRegistry.RegisterForNavigation<NotificationPopupPage, NotificationPopupViewModel>(services, NavigationRoutes.NotificationPopup);
            // NotificationNavigationFailedPopup has its own route and view model and sits in the
            // Home group with the other notification popups.
            NavigationRegistry.RegisterForNavigation<NotificationNavigationFailedPopupPage, NotificationNavigationFailedPopupViewModel>(services, NavigationRoutes.NotificationNavigationFailedPopup);
            // RemoveMessageConfirmPopup is registered in the Home group, not in the Messages group
            // further down, even though its name refers to messages.
            NavigationRegistry.RegisterForNavigation<RemoveMessageConfirmPopupPage, RemoveMessageConfirmPopupViewModel>(services, NavigationRoutes.RemoveMessageConfirmPopup);
            // RosterActionsPopup is also registered here in the Home group, not in the Roster
            // group.
            NavigationRegistry.RegisterForNavigation<RosterActionsPopupPage, RosterActionsPopupViewModel>(services, NavigationRoutes.RosterActionsPopup);
            NavigationRegistry.RegisterForNavigation<UnauthorizedInfoPopupPage, UnauthorizedInfoPopupViewModel>(services, NavigationRoutes.UnauthorizedInfoPopup);
            // HomePage is registered under HomeMenu, not under a route named Home.
            NavigationRegistry.RegisterForNavigation<HomePage, HomeViewModel>(services, NavigationRoutes.HomeMenu);
            // TimelinePage is paired with TimelineViewModel here. The Newsfeed group registers
            // TimelineDutyPopup and the Unconnected group registers UnconnectedTimeline, each with
            // its own view model.
            NavigationRegistry.RegisterForNavigation<TimelinePage, TimelineViewModel>(services, NavigationRoutes.Timeline);
            // This Roster route sits in the Home group of registrations, apart from the Roster
            // section further down. Both groups have to be checked when roster navigation changes.
            NavigationRegistry.RegisterForNavigation<RosterPage, RosterViewModel>(services, NavigationRoutes.Roster);
            // MoreMenu is registered in the Home group. AboutApp, Settings, ReportMenu and the
            // other screens from the Menu namespaces have their own group further down.
            NavigationRegistry.RegisterForNavigation<MoreMenuPage, MoreMenuViewModel>(services, NavigationRoutes.MoreMenu);
            // MessagesPage is registered in the Home group, while ChatPage and the rest of the
            // messaging screens are in the Messages group below.
            NavigationRegistry.RegisterForNavigation<MessagesPage, MessagesViewModel>(services, NavigationRoutes.Messages);
            // UnconnectedNotifications, in the Unconnected group, is a separate route from
            // Notifications, with its own page and view model.
            NavigationRegistry.RegisterForNavigation<NotificationsPage, NotificationsViewModel>(services, NavigationRoutes.Notifications);

            //Insights
            NavigationRegistry.RegisterForNavigation<InsightsPage, InsightsViewModel>(services, NavigationRoutes.Insights);

            //Leave
            NavigationRegistry.RegisterForNavigation<ConfirmExitRequestLeavePopupPage, ConfirmExitRequestLeavePopupViewModel>(services, NavigationRoutes.ConfirmExitRequestLeavePopup);
            // LeaveEpisodeWarningsPopup and ConfirmRemoveEpisodePopup further down both name
            // episodes but bind different view models.
            NavigationRegistry.RegisterForNavigation<LeaveEpisodeWarningsPopupPage, LeaveEpisodeWarningsPopupViewModel>(services, NavigationRoutes.LeaveEpisodeWarningsPopup);
            // LeavePostingsPopup here and UserProfilePostings in the UserProfile group are
            // separate routes.
            NavigationRegistry.RegisterForNavigation<LeavePostingsPopupPage, LeavePostingsPopupViewModel>(services, NavigationRoutes.LeavePostingsPopup);
            // LeaveReasonsPopup, CallOutReasonsPopup and CancelDutyReasonsPopUp are three reason
            // popups, each with its own registration and view model.
            NavigationRegistry.RegisterForNavigation<LeaveReasonsPopupPage, LeaveReasonsPopupViewModel>(services, NavigationRoutes.LeaveReasonsPopup);
            NavigationRegistry.RegisterForNavigation<OtherStaffLeavesPopupPage, OtherStaffLeavesPopupViewModel>(services, NavigationRoutes.OtherStaffLeavesPopup);
            // RequestLeavePopup and the RequestLeave page further down in this group are two
            // different routes, each with its own view model.
            NavigationRegistry.RegisterForNavigation<RequestLeavePopupPage, RequestLeavePopupViewModel>(services, NavigationRoutes.RequestLeavePopup);
            // RequestLeaveSuccessPopup, RequestLeaveFailedPopup and RequestLeaveWrongTimePopup are
            // three separate registrations. Each outcome of a leave request therefore has its own
            // route and view model.
            NavigationRegistry.RegisterForNavigation<RequestLeaveSuccessPopupPage, RequestLeaveSuccessPopupViewModel>(services, NavigationRoutes.RequestLeaveSuccessPopup);
            NavigationRegistry.RegisterForNavigation<RequestLeaveFailedPopupPage, RequestLeaveFailedPopupViewModel>(services, NavigationRoutes.RequestLeaveFailedPopup);
            NavigationRegistry.RegisterForNavigation<RequestLeaveWrongTimePopupPage, RequestLeaveWrongTimePopupViewModel>(services, NavigationRoutes.RequestLeaveWrongTimePopup);
            // SelectEntitlementPopup and the LeaveEntitlementDetails page below are separate
            // routes with separate view models.
            NavigationRegistry.RegisterForNavigation<SelectEntitlementPopupPage, SelectEntitlementPopupViewModel>(services, NavigationRoutes.SelectEntitlementPopup);
            NavigationRegistry.RegisterForNavigation<ConfirmRemoveEpisodePopupPage, ConfirmRemoveEpisodePopupViewModel>(services, NavigationRoutes.ConfirmRemoveEpisodePopup);
            // AffectedDuties and DutyNextSteps are full pages registered in the Leave group, even
            // though their names refer to duties.
            NavigationRegistry.RegisterForNavigation<AffectedDutiesPage, AffectedDutiesViewModel>(services, NavigationRoutes.AffectedDuties);
            NavigationRegistry.RegisterForNavigation<DutyNextStepsPage, DutyNextStepsViewModel>(services, NavigationRoutes.DutyNextSteps);
            NavigationRegistry.RegisterForNavigation<LeaveEntitlementDetailsPage, LeaveEntitlementDetailsViewModel>(services, NavigationRoutes.LeaveEntitlementDetails);
            // LeaveLandingSection is its own page route, separate from RequestLeave on the next
            // line.
            NavigationRegistry.RegisterForNavigation<LeaveLandingSectionPage, LeaveLandingSectionViewModel>(services, NavigationRoutes.LeaveLandingSection);
            NavigationRegistry.RegisterForNavigation<RequestLeavePage, RequestLeaveViewModel>(services, NavigationRoutes.RequestLeave);
            // This popup follows the group's full pages, so position in the list does not tell
            // popups and pages apart. Go by the registered type.
            NavigationRegistry.RegisterForNavigation<SelectOtherLeavePopupPage, SelectOtherLeavePopupViewModel>(services, NavigationRoutes.SelectOtherLeavePopup);

            //Menu
            NavigationRegistry.RegisterForNavigation<ConnectionErrorPopupPage, ConnectionErrorPopupViewModel>(services, NavigationRoutes.ConnectionErrorPopup);
            // SelectYearPopup in the Menu group, SelectRosterYearPopup in the Roster group and the
            // pay period year popup at the end are three separate year pickers. Each has its own
            // route and view model.
            NavigationRegistry.RegisterForNavigation<SelectYearPopupPage, SelectYearPopupViewModel>(services, NavigationRoutes.SelectYearPopup);
            // SendReportSuccessPopup sits in the Menu group with AnonymousReport and DirectReport.
            // ReportUser has its own Reports group.
            NavigationRegistry.RegisterForNavigation<SendReportSuccessPopupPage, SendReportSuccessPopupViewModel>(services, NavigationRoutes.SendReportSuccessPopup);
            // AboutPage is registered under AboutApp, and PoliciesPage below it under
            // PoliciesMainMenu.
            NavigationRegistry.RegisterForNavigation<AboutPage, AboutViewModel>(services, NavigationRoutes.AboutApp);
            // AnonymousReport and DirectReport are two report pages, each bound to its own view
            // model. ReportMenu further down is a third route.
            NavigationRegistry.RegisterForNavigation<AnonymousReportPage, AnonymousReportViewModel>(services, NavigationRoutes.AnonymousReport);
            NavigationRegistry.RegisterForNavigation<DirectReportPage, DirectReportViewModel>(services, NavigationRoutes.DirectReport);
            NavigationRegistry.RegisterForNavigation<PoliciesPage, PoliciesViewModel>(services, NavigationRoutes.PoliciesMainMenu);
            NavigationRegistry.RegisterForNavigation<ReportMenuPage, ReportMenuViewModel>(services, NavigationRoutes.ReportMenu);
            // Settings binds SettingsPage. GroupSettings, PageSettings, AdminSettings and
            // ProfileSettings are separate routes in other groups.
            NavigationRegistry.RegisterForNavigation<SettingsPage, SettingsViewModel>(services, NavigationRoutes.Settings);
            // LanguagesPopup is placed among the Menu pages after Settings, not with the Menu
            // popups at the top of the group.
            NavigationRegistry.RegisterForNavigation<LanguagesPopupPage, LanguagesPopupViewModel>(services, NavigationRoutes.LanguagesPopup);
            NavigationRegistry.RegisterForNavigation<UsefulLinksPage, UsefulLinksViewModel>(services, NavigationRoutes.UsefulLinks);

            //Messages
            NavigationRegistry.RegisterForNavigation<MessageThreadActionsPopupPage, MessageThreadActionsPopupViewModel>(services, NavigationRoutes.MessageThreadActionsPopup);
            // ChatGalleryPopup is a popup in the Messages group. PhotosGallery in the Photos group
            // is a separate full page route.
            NavigationRegistry.RegisterForNavigation<ChatGalleryPopupPage, ChatGalleryPopupViewModel>(services, NavigationRoutes.ChatGalleryPopup);
            // ChatMessageInfoPopup and the MessageInfo page below are separate routes, one a popup
            // and one a page, each with its own view model.
            NavigationRegistry.RegisterForNavigation<ChatMessageInfoPopupPage, ChatMessageInfoPopupViewModel>(services, NavigationRoutes.ChatMessageInfoPopup);
            // ChatNoInternetPopup and PostCommentNoInternetPopup in the Newsfeed group are two
            // separate no internet popups with different view models.
            NavigationRegistry.RegisterForNavigation<ChatNoInternetPopupPage, ChatNoInternetPopupViewModel>(services, NavigationRoutes.ChatNoInternetPopup);
            NavigationRegistry.RegisterForNavigation<ChatNoReplyPopupPage, ChatNoReplyPopupViewModel>(services, NavigationRoutes.ChatNoReplyPopup);
            NavigationRegistry.RegisterForNavigation<ChatWarningPopupPage, ChatWarningPopupViewModel>(services, NavigationRoutes.ChatWarningPopup);
            // SurveyAnswerPopup and SurveyWarningPopup are registered in the Messages group, as is
            // the FillSurvey page further down.
            NavigationRegistry.RegisterForNavigation<SurveyAnswerPopupPage, SurveyAnswerPopupViewModel>(services, NavigationRoutes.SurveyAnswerPopup);
            NavigationRegistry.RegisterForNavigation<SurveyWarningPopupPage, SurveyWarningPopupViewModel>(services, NavigationRoutes.SurveyWarningPopup);
            // MessageParticipantActionsPopup and MessageParticipantRemovePopup sit in the same
            // group as the MessageParticipants page below, each with its own route.
            NavigationRegistry.RegisterForNavigation<MessageParticipantActionsPopupPage, MessageParticipantActionsPopupViewModel>(services, NavigationRoutes.MessageParticipantActionsPopup);
            NavigationRegistry.RegisterForNavigation<MessageParticipantRemovePopupPage, MessageParticipantRemovePopupViewModel>(services, NavigationRoutes.MessageParticipantRemovePopup);
            // ChatEditName and GroupChatName further down are two separate name routes. EditName
            // in the Photos group is a third.
            NavigationRegistry.RegisterForNavigation<ChatEditNamePage, ChatEditNameViewModel>(services, NavigationRoutes.ChatEditName);
            // ChatImage is registered here, separate from ImagesViewer in the Photos group.
            NavigationRegistry.RegisterForNavigation<ChatImagePage, ChatImageViewModel>(services, NavigationRoutes.ChatImage);
            // The ChatInfo page, the MessageInfo page and ChatMessageInfoPopup are three distinct
            // routes with three view models.
            NavigationRegistry.RegisterForNavigation<ChatInfoPage, ChatInfoViewModel>(services, NavigationRoutes.ChatInfo);
            // Chat is the route for ChatPage. NewChat below and MessagesPage in the Home group are
            // separate registrations.
            NavigationRegistry.RegisterForNavigation<ChatPage, ChatViewModel>(services, NavigationRoutes.Chat);
            NavigationRegistry.RegisterForNavigation<FillSurveyPage, FillSurveyViewModel>(services, NavigationRoutes.FillSurvey);
            NavigationRegistry.RegisterForNavigation<GroupChatNamePage, GroupChatNameViewModel>(services, NavigationRoutes.GroupChatName);
            NavigationRegistry.RegisterForNavigation<MessageInfoPage, MessageInfoViewModel>(services, NavigationRoutes.MessageInfo);
            NavigationRegistry.RegisterForNavigation<NewChatPage, NewChatViewModel>(services, NavigationRoutes.NewChat);
            NavigationRegistry.RegisterForNavigation<MessageParticipantsPage, MessageParticipantsViewModel>(services, NavigationRoutes.MessageParticipants);
            // AddParticipants and AddThreadAdmins are separate pages. Adding page admins uses
            // AddPageAdmins in the Pages group instead.
            NavigationRegistry.RegisterForNavigation<AddParticipantsPage, AddParticipantsViewModel>(services, NavigationRoutes.AddParticipants);
            NavigationRegistry.RegisterForNavigation<AddThreadAdminsPage, AddThreadAdminsViewModel>(services, NavigationRoutes.AddThreadAdmins);

            //Newsfeed
            NavigationRegistry.RegisterForNavigation<PostCommentNoInternetPopupPage, PostCommentNoInternetPopupViewModel>(services, NavigationRoutes.PostCommentNoInternetPopup);
            // PostCommentOptionsPopup and PostOptionsPopup two lines below are separate routes
            // with different view models.
            NavigationRegistry.RegisterForNavigation<PostCommentOptionsPopupPage, PostCommentOptionsPopupViewModel>(services, NavigationRoutes.PostCommentOptionsPopup);
            // PostIgnorePageConfirmPopup is registered in the Newsfeed group, not in the Pages
            // group.
            NavigationRegistry.RegisterForNavigation<PostIgnorePageConfirmPopupPage, PostIgnorePageConfirmPopupViewModel>(services, NavigationRoutes.PostIgnorePageConfirmPopup);
            NavigationRegistry.RegisterForNavigation<PostOptionsPopupPage, PostOptionsPopupViewModel>(services, NavigationRoutes.PostOptionsPopup);
            // PostRemoveConfirmPopup and RemovePostCommentConfirmPopup below put Remove in
            // different places in their names. Both are Newsfeed popups with their own view
            // models.
            NavigationRegistry.RegisterForNavigation<PostRemoveConfirmPopupPage, PostRemoveConfirmPopupViewModel>(services, NavigationRoutes.PostRemoveConfirmPopup);
            NavigationRegistry.RegisterForNavigation<RemovePostCommentConfirmPopupPage, RemovePostCommentConfirmPopupViewModel>(services, NavigationRoutes.RemovePostCommentConfirmPopup);
            // TimelineDutyPopup is in the Newsfeed group while TimelinePage is in the Home group.
            // They are separate routes.
            NavigationRegistry.RegisterForNavigation<TimelineDutyPopupPage, TimelineDutyPopupViewModel>(services, NavigationRoutes.TimelineDutyPopup);
            // CreatePost is distinct from CreateGroup and CreateNewPage, which are registered in
            // their own groups.
            NavigationRegistry.RegisterForNavigation<CreatePostPage, CreatePostViewModel>(services, NavigationRoutes.CreatePost);
            // PostComments and PostLikes are separate pages with their own view models.
            NavigationRegistry.RegisterForNavigation<PostCommentsPage, PostCommentsViewModel>(services, NavigationRoutes.PostComments);
            NavigationRegistry.RegisterForNavigation<PostLikesPage, PostLikesViewModel>(services, NavigationRoutes.PostLikes);

            //Organistations
            NavigationRegistry.RegisterForNavigation<OrganisationsPage, OrganisationsViewModel>(services, NavigationRoutes.Organistations);
            // OrganizationPopupPage is spelled with a z, while OrganisationsPage uses an s and the
            // route constant above is spelled Organistations. All of these are used exactly as
            // declared.
            NavigationRegistry.RegisterForNavigation<OrganizationPopupPage, OrganizationPopupViewModel>(services, NavigationRoutes.OrganizationPopup);
            // DisconnectTrustPopup and DisconnectTrustSuccessPopup are two registrations with
            // separate view models.
            NavigationRegistry.RegisterForNavigation<DisconnectTrustPopupPage, DisconnectTrustPopupViewModel>(services, NavigationRoutes.DisconnectTrustPopup);
            NavigationRegistry.RegisterForNavigation<DisconnectTrustSuccessPopupPage, DisconnectTrustSuccessPopupViewModel>(services, NavigationRoutes.DisconnectTrustSuccessPopup);

            //Organization Control
            NavigationRegistry.RegisterForNavigation<BlockPeopleOptionsPopupPage, BlockPeopleOptionsPopupViewModel>(services, NavigationRoutes.BlockPeopleOptionsPopup);
            // ControllerOptionsPopup and ModeratorOptionsPopup follow the same parallel pattern as
            // the AddControllers and ManageControllers pages and the AddModerators and
            // ManageModerators pages below. Each route has a separate view model.
            NavigationRegistry.RegisterForNavigation<ControllerOptionsPopupPage, ControllerOptionsPopupViewModel>(services, NavigationRoutes.ControllerOptionsPopup);
            NavigationRegistry.RegisterForNavigation<ModeratorOptionsPopupPage, ModeratorOptionsPopupViewModel>(services, NavigationRoutes.ModeratorOptionsPopup);
            // BlockPeopleOptionsPopup and UnblockPeopleOptionsPopup sit in the same group as the
            // BlockPeople and UnblockPeople pages further down, each with its own route.
            NavigationRegistry.RegisterForNavigation<UnblockPeopleOptionsPopupPage, UnblockPeopleOptionsPopupViewModel>(services, NavigationRoutes.UnblockPeopleOptionsPopup);
            NavigationRegistry.RegisterForNavigation<AddControllersPage, AddControllersViewModel>(services, NavigationRoutes.AddControllers);
            NavigationRegistry.RegisterForNavigation<AddModeratorsPage, AddModeratorsViewModel>(services, NavigationRoutes.AddModerators);
            // AdminSettings is in the Organization Control group and is a different route from
            // PageSettings and GroupSettings.
            NavigationRegistry.RegisterForNavigation<AdminSettingsPage, AdminSettingsViewModel>(services, NavigationRoutes.AdminSettings);
            NavigationRegistry.RegisterForNavigation<BlockPeoplePage, BlockPeopleViewModel>(services, NavigationRoutes.BlockPeople);
            NavigationRegistry.RegisterForNavigation<ManageControllersPage, ManageControllersViewModel>(services, NavigationRoutes.ManageControllers);
            NavigationRegistry.RegisterForNavigation<ManageModeratorsPage, ManageModeratorsViewModel>(services, NavigationRoutes.ManageModerators);
            // SelectSingleTrust and SelectTrust on the next line are two different pages with
            // separate view models.
            NavigationRegistry.RegisterForNavigation<SelectSingleTrustPage, SelectSingleTrustViewModel>(services, NavigationRoutes.SelectSingleTrust);
            NavigationRegistry.RegisterForNavigation<SelectTrustPage, SelectTrustViewModel>(services, NavigationRoutes.SelectTrust);
            NavigationRegistry.RegisterForNavigation<UnblockPeoplePage, UnblockPeopleViewModel>(services, NavigationRoutes.UnblockPeople);

            //Pages
            NavigationRegistry.RegisterForNavigation<PageDetailsOptionsPopupPage, PageDetailsOptionsPopupViewModel>(services, NavigationRoutes.PageDetailsOptionsPopup);
            // PageNewsfeedInfoPopup sits in the same group as the PageNewsfeed page further down,
            // each with its own route.
            NavigationRegistry.RegisterForNavigation<PageNewsfeedInfoPopupPage, PageNewsfeedInfoPopupViewModel>(services, NavigationRoutes.PageNewsfeedInfoPopup);
            // The page is PageOptionsPopupPage, but its view model is the plural
            // PagesOptionsPopupViewModel.
            NavigationRegistry.RegisterForNavigation<PageOptionsPopupPage, PagesOptionsPopupViewModel>(services, NavigationRoutes.PageOptionsPopup);
            // PermissionRequiredPopup is registered in the Pages group, not with the Common
            // popups.
            NavigationRegistry.RegisterForNavigation<PermissionRequiredPopupPage, PermissionRequiredPopupViewModel>(services, NavigationRoutes.PermissionRequiredPopup);
            NavigationRegistry.RegisterForNavigation<PagePostOptionsPopupPage, PagePostOptionsPopupViewModel>(services, NavigationRoutes.PagePostOptionsPopup);
            // PageRemoveAdminConfirmationPopup is listed before PageRemoveAdminPopup. This is the
            // reverse of the Groups group, where GroupRemoveMemberPopup comes before its
            // confirmation.
            NavigationRegistry.RegisterForNavigation<PageRemoveAdminConfirmationPopupPage, PageRemoveAdminConfirmationPopupViewModel>(services, NavigationRoutes.PageRemoveAdminConfirmationPopup);
            NavigationRegistry.RegisterForNavigation<PageRemoveAdminPopupPage, PageRemoveAdminPopupViewModel>(services, NavigationRoutes.PageRemoveAdminPopup);
            NavigationRegistry.RegisterForNavigation<PageRemovePostConfirmationPopupPage, PageRemovePostConfirmationPopupViewModel>(services, NavigationRoutes.PageRemovePostConfirmationPopup);
            // PageSelectTrustWarningPopup belongs to the Pages group, while the SelectTrust and
            // SelectSingleTrust pages are in the Organization Control group.
            NavigationRegistry.RegisterForNavigation<PageSelectTrustWarningPopupPage, PageSelectTrustWarningPopupViewModel>(services, NavigationRoutes.PageSelectTrustWarningPopup);
            // PageSettingsConfirmPopup and PageSettingsWarningPopup are separate registrations, in
            // the same group as the PageSettings page below.
            NavigationRegistry.RegisterForNavigation<PageSettingsConfirmPopupPage, PageSettingsConfirmPopupViewModel>(services, NavigationRoutes.PageSettingsConfirmPopup);
            NavigationRegistry.RegisterForNavigation<PageSettingsWarningPopupPage, PageSettingsWarningPopupViewModel>(services, NavigationRoutes.PageSettingsWarningPopup);
            NavigationRegistry.RegisterForNavigation<AddPageAdminsPage, AddPageAdminsViewModel>(services, NavigationRoutes.AddPageAdmins);
            // The route for creating a page is CreateNewPage, not CreatePage, and the page type is
            // CreateNewPagePage.
            NavigationRegistry.RegisterForNavigation<CreateNewPagePage, CreateNewPageViewModel>(services, NavigationRoutes.CreateNewPage);
            NavigationRegistry.RegisterForNavigation<ModeratingPagesPage, ModeratingPagesViewModel>(services, NavigationRoutes.ModeratingPages);
            NavigationRegistry.RegisterForNavigation<MyPagesPage, MyPagesViewModel>(services, NavigationRoutes.MyPages);
            NavigationRegistry.RegisterForNavigation<PageFollowersPage, PageFollowersViewModel>(services, NavigationRoutes.PageFollowers);
            NavigationRegistry.RegisterForNavigation<PageNewsfeedPage, PageNewsfeedViewModel>(services, NavigationRoutes.PageNewsfeed);
            NavigationRegistry.RegisterForNavigation<PageSettingsPage, PageSettingsViewModel>(services, NavigationRoutes.PageSettings);
            NavigationRegistry.RegisterForNavigation<PagesPage, PagesViewModel>(services, NavigationRoutes.Pages);
            NavigationRegistry.RegisterForNavigation<SuggestedPagesPage, SuggestedPagesViewModel>(services, NavigationRoutes.SuggestedPages);

            //Photos
            NavigationRegistry.RegisterForNavigation<EditNamePage, EditNameViewModel>(services, NavigationRoutes.EditName);
            // ChangesConfirmPopup is registered in the Photos group despite its general name.
            NavigationRegistry.RegisterForNavigation<ChangesConfirmPopupPage, ChangesConfirmPopupViewModel>(services, NavigationRoutes.ChangesConfirmPopup);
            NavigationRegistry.RegisterForNavigation<SortImagePopupPage, SortImagePopupViewModel>(services, NavigationRoutes.SortImagePopup);
            // ImagesCollection, PhotosGallery and ImagesViewer are three separate page routes,
            // each with its own view model.
            NavigationRegistry.RegisterForNavigation<ImagesCollectionPage, ImagesCollectionViewModel>(services, NavigationRoutes.ImagesCollection);
            NavigationRegistry.RegisterForNavigation<PhotosGalleryPage, PhotosGalleryViewModel>(services, NavigationRoutes.PhotosGallery);
            NavigationRegistry.RegisterForNavigation<ImagesViewerPage, ImagesViewerViewModel>(services, NavigationRoutes.ImagesViewer);

            //Reports
            NavigationRegistry.RegisterForNavigation<ReportUserPage, ReportUserViewModel>(services, NavigationRoutes.ReportUser);

            //RequestDuty
            NavigationRegistry.RegisterForNavigation<DutyOverviewWeekPickerPopupPage, DutyOverviewWeekPickerPopupViewModel>(services, NavigationRoutes.DutyOverviewWeekPickerPopup);
            // PeriodInformationPopup is part of the RequestDuty group.
            NavigationRegistry.RegisterForNavigation<PeriodInformationPopupPage, PeriodInformationPopupViewModel>(services, NavigationRoutes.PeriodInformationPopup);
            // RemoveRequestDutyFailedPopup and RequestDutyFailedPopup are separate failure popups
            // with different view models.
            NavigationRegistry.RegisterForNavigation<RemoveRequestDutyFailedPopupPage, RemoveRequestDutyFailedPopupViewModel>(services, NavigationRoutes.RemoveRequestDutyFailedPopup);
            NavigationRegistry.RegisterForNavigation<RequestDutyFailedPopupPage, RequestDutyFailedPopupViewModel>(services, NavigationRoutes.RequestDutyFailedPopup);
            NavigationRegistry.RegisterForNavigation<RequestDutySuccessPopupPage, RequestDutySuccessPopupViewModel>(services, NavigationRoutes.RequestDutySuccessPopup);
            // The RequestDuty full pages are AvailableDutiesOtherStaffDuties, ConfirmRequestDuty,
            // DutyOverview and RequestDutyOpenRosters.
            NavigationRegistry.RegisterForNavigation<AvailableDutiesOtherStaffDutiesPage, AvailableDutiesOtherStaffDutiesViewModel>(services, NavigationRoutes.AvailableDutiesOtherStaffDuties);
            NavigationRegistry.RegisterForNavigation<ConfirmRequestDutyPage, ConfirmRequestDutyViewModel>(services, NavigationRoutes.ConfirmRequestDuty);
            // DutyOverview is in the same group as DutyOverviewWeekPickerPopup at the top of this
            // group. They are separate routes.
            NavigationRegistry.RegisterForNavigation<DutyOverviewPage, DutyOverviewViewModel>(services, NavigationRoutes.DutyOverview);
            NavigationRegistry.RegisterForNavigation<RequestDutyOpenRostersPage, RequestDutyOpenRostersViewModel>(services, NavigationRoutes.RequestDutyOpenRosters);

            //Roster
            NavigationRegistry.RegisterForNavigation<DutyDetailsPopupPage, DutyDetailsPopupViewModel>(services, NavigationRoutes.DutyDetailsPopup);
            // DutyDetailsPopup is a Roster popup. BankBlockDutyDetails and OnCallDutyDetails are
            // page routes in other groups.
            NavigationRegistry.RegisterForNavigation<NoAccessPopupPage, NoAccessPopupViewModel>(services, NavigationRoutes.NoAccessPopup);
            // SelectRosterMonthPopup and SelectRosterYearPopup are two separate popups. The pay
            // period confirmation group registers its own month and year popups.
            NavigationRegistry.RegisterForNavigation<SelectRosterMonthPopupPage, SelectRosterMonthPopupViewModel>(services, NavigationRoutes.SelectRosterMonthPopup);
            NavigationRegistry.RegisterForNavigation<SelectRosterYearPopupPage, SelectRosterYearPopupViewModel>(services, NavigationRoutes.SelectRosterYearPopup);
            // TeamRosterFilterOptionsPopup and TeamRosterUnitsPopup are registered in the same
            // group as the TeamRosterSettings page below.
            NavigationRegistry.RegisterForNavigation<TeamRosterFilterOptionsPopupPage, TeamRosterFilterOptionsPopupViewModel>(services, NavigationRoutes.TeamRosterFilterOptionsPopup);
            NavigationRegistry.RegisterForNavigation<TeamRosterUnitsPopupPage, TeamRosterUnitsPopupViewModel>(services, NavigationRoutes.TeamRosterUnitsPopup);
            // Adding a timesheet involves three popup routes, AddTimesheetDutyPopup,
            // AddTimesheetSuccessPopup and AddTimesheetFailedPopup, each with its own view model.
            NavigationRegistry.RegisterForNavigation<AddTimesheetDutyPopupPage, AddTimesheetDutyPopupViewModel>(services, NavigationRoutes.AddTimesheetDutyPopup);
            NavigationRegistry.RegisterForNavigation<AddTimesheetSuccessPopupPage, AddTimesheetSuccessPopupViewModel>(services, NavigationRoutes.AddTimesheetSuccessPopup);
            NavigationRegistry.RegisterForNavigation<AddTimesheetFailedPopupPage, AddTimesheetFailedPopupViewModel>(services, NavigationRoutes.AddTimesheetFailedPopup);
            // PersonalRosterSettings and TeamRosterSettings are separate pages with their own view
            // models.
            NavigationRegistry.RegisterForNavigation<PersonalRosterSettingsPage, PersonalRosterSettingsViewModel>(services, NavigationRoutes.PersonalRosterSettings);
            NavigationRegistry.RegisterForNavigation<RosterWeekPage, RosterWeekViewModel>(services, NavigationRoutes.RosterWeek);
            NavigationRegistry.RegisterForNavigation<TeamRosterSettingsPage, TeamRosterSettingsViewModel>(services, NavigationRoutes.TeamRosterSettings);
            // The route RosterLocationDetailsPopUp has a capital U, while the page and view model
            // types spell Popup. The route is used as declared in NavigationRoutes.
            NavigationRegistry.RegisterForNavigation<RosterLocationDetailsPopupPage, RosterLocationDetailsPopupViewModel>(services, NavigationRoutes.RosterLocationDetailsPopUp);

            //Unconnected
            NavigationRegistry.RegisterForNavigation<UnconnectedPopupPage, UnconnectedPopupViewModel>(services, NavigationRoutes.UnconnectedPopup);
            // UnconnectedHomePage uses the general UnconnectedViewModel. The groups, pages and
            // people screens below use it too, so a change to that view model affects all four
            // routes. The other unconnected screens each have their own view model.
            NavigationRegistry.RegisterForNavigation<UnconnectedHomePage, UnconnectedViewModel>(services, NavigationRoutes.UnconnectedHomeMenu);
            // UnconnectedTimeline is separate from the Timeline route in the Home group, so a
            // change to one of these screens does not carry over to the other.
            NavigationRegistry.RegisterForNavigation<UnconnectedTimelinePage, UnconnectedTimelineViewModel>(services, NavigationRoutes.UnconnectedTimeline);
            // UnconnectedRoster is a separate route from Roster, with its own page and view model.
            NavigationRegistry.RegisterForNavigation<UnconnectedRosterPage, UnconnectedRosterViewModel>(services, NavigationRoutes.UnconnectedRoster);
            // UnconnectedMenu is registered apart from MoreMenu in the Home group.
            NavigationRegistry.RegisterForNavigation<UnconnectedMenuPage, UnconnectedMenuViewModel>(services, NavigationRoutes.UnconnectedMenu);
            // UnconnectedMessages and UnconnectedNotifications bind their own view models,
            // separate from the Messages and Notifications routes in the Home group.
            NavigationRegistry.RegisterForNavigation<UnconnectedMessagesPage, UnconnectedMessagesViewModel>(services, NavigationRoutes.UnconnectedMessages);
            NavigationRegistry.RegisterForNavigation<UnconnectedNotificationsPage, UnconnectedNotificationsViewModel>(services, NavigationRoutes.UnconnectedNotifications);
            // UnconnectedGroups is the second of four routes registered with UnconnectedViewModel.
            NavigationRegistry.RegisterForNavigation<UnconnectedGroupsPage, UnconnectedViewModel>(services, NavigationRoutes.UnconnectedGroups);
            // UnconnectedPages is the third of four routes registered with UnconnectedViewModel.
            NavigationRegistry.RegisterForNavigation<UnconnectedPagesPage, UnconnectedViewModel>(services, NavigationRoutes.UnconnectedPages);
            // UnconnectedPeople is the fourth of four routes registered with UnconnectedViewModel.
            NavigationRegistry.RegisterForNavigation<UnconnectedPeoplePage, UnconnectedViewModel>(services, NavigationRoutes.UnconnectedPeople);

            //UserProfile
            NavigationRegistry.RegisterForNavigation<ConnectionAdditionalOptionsPopupPage, ConnectionAdditionalOptionsPopupViewModel>(services, NavigationRoutes.ConnectionAdditionalOptionsPopup);
            // ConnectionAdditionalOptionsPopup and NotConnectedAdditionalOptionsPopup are two
            // routes with different view models.
            NavigationRegistry.RegisterForNavigation<NotConnectedAdditionalOptionsPopupPage, NotConnectedAdditionalOptionsPopupViewModel>(services, NavigationRoutes.NotConnectedAdditionalOptionsPopup);
            // UserProfileBlockProfilePopup is distinct from BlockConnectionPopup in the
            // Connections group.
            NavigationRegistry.RegisterForNavigation<UserProfileBlockProfilePopupPage, UserProfileBlockProfilePopupViewModel>(services, NavigationRoutes.UserProfileBlockProfilePopup);
            NavigationRegistry.RegisterForNavigation<UserProfileConfirmPopupPage, UserProfileConfirmPopupViewModel>(services, NavigationRoutes.UserProfileConfirmPopup);
            // UserProfilePhotoPopup, singular, is a popup, while UserProfilePhotos further down is
            // a page route.
            NavigationRegistry.RegisterForNavigation<UserProfilePhotoPopupPage, UserProfilePhotoPopupViewModel>(services, NavigationRoutes.UserProfilePhotoPopup);
            // EditField and ManageProfileDetails are separate UserProfile pages with their own
            // view models.
            NavigationRegistry.RegisterForNavigation<EditFieldPage, EditFieldViewModel>(services, NavigationRoutes.EditField);
            NavigationRegistry.RegisterForNavigation<ManageProfileDetailsPage, ManageProfileDetailsViewModel>(services, NavigationRoutes.ManageProfileDetails);
            // ProfileSettingsView is a view-named type, like the copyable label popup, registered
            // through the same call as the pages.
            NavigationRegistry.RegisterForNavigation<ProfileSettingsView, ProfileSettingsViewModel>(services, NavigationRoutes.ProfileSettings);
            // UserProfile is the route for UserProfilePage. The postings, photos, skills and work
            // contracts pages each have their own route.
            NavigationRegistry.RegisterForNavigation<UserProfilePage, UserProfileViewModel>(services, NavigationRoutes.UserProfile);
            // The view model type is spelled UserProfilePhotosVIewModel and is used exactly as
            // declared.
            NavigationRegistry.RegisterForNavigation<UserProfilePhotosPage, UserProfilePhotosVIewModel>(services, NavigationRoutes.UserProfilePhotos);
            // UserProfilePostings, UserProfileSkills and UserProfileWorkContracts each pair a page
            // with a view model of matching name.
            NavigationRegistry.RegisterForNavigation<UserProfilePostingsPage, UserProfilePostingsViewModel>(services, NavigationRoutes.UserProfilePostings);
            NavigationRegistry.RegisterForNavigation<UserProfileSkillsPage, UserProfileSkillsViewModel>(services, NavigationRoutes.UserProfileSkills);
            NavigationRegistry.RegisterForNavigation<UserProfileWorkContractsPage, UserProfileWorkContractsViewModel>(services, NavigationRoutes.UserProfileWorkContracts);

            //Call out feature
            NavigationRegistry.RegisterForNavigation<AddCallOutSuccessPopupPage, AddCallOutSuccessPopupViewModel>(services, NavigationRoutes.AddCallOutSuccessPopup);
            // CallOutRatesPopup, CallOutReasonsPopup and CallOutTypesPopup further down are three
            // separate popups, each with its own view model.
            NavigationRegistry.RegisterForNavigation<CallOutRatesPopupPage, CallOutRatesPopupViewModel>(services, NavigationRoutes.CallOutRatesPopup);
            NavigationRegistry.RegisterForNavigation<CallOutReasonsPopupPage, CallOutReasonsPopupViewModel>(services, NavigationRoutes.CallOutReasonsPopup);
            // ConfirmRemoveCallOutTimePopup and DeleteCallOut below are separate routes with
            // different view models.
            NavigationRegistry.RegisterForNavigation<ConfirmRemoveCallOutTimePopupPage, ConfirmRemoveCallOutTimePopupViewModel>(services, NavigationRoutes.ConfirmRemoveCallOutTimePopup);
            // EditCallOutConfirmationPopup is separate from the EditCallOut page further down.
            NavigationRegistry.RegisterForNavigation<EditCallOutConfirmationPopupPage, EditCallOutConfirmationPopupViewModel>(services, NavigationRoutes.EditCallOutConfirmationPopup);
            // CallOuts and OnCallDutyDetails are page routes in the call out group.
            NavigationRegistry.RegisterForNavigation<CallOutsPage, CallOutsViewModel>(services, NavigationRoutes.CallOuts);
            NavigationRegistry.RegisterForNavigation<OnCallDutyDetailsPage, OnCallDutyDetailsViewModel>(services, NavigationRoutes.OnCallDutyDetails);
            // AddNewCallOut is a page route, separate from AddCallOutSuccessPopup at the top of
            // this group.
            NavigationRegistry.RegisterForNavigation<AddNewCallOutPage, AddNewCallOutViewModel>(services, NavigationRoutes.AddNewCallOut);
            // CallOutTypesPopup is placed among the call out pages, not with the other call out
            // popups at the top of the group.
            NavigationRegistry.RegisterForNavigation<CallOutTypesPopupPage, CallOutTypesPopupViewModel>(services, NavigationRoutes.CallOutTypesPopup);
            NavigationRegistry.RegisterForNavigation<EditCallOutPage, EditCallOutViewModel>(services, NavigationRoutes.EditCallOut);
            // DeleteCallOutPopupPage is registered under DeleteCallOut, with no Popup suffix on
            // the route.
            NavigationRegistry.RegisterForNavigation<DeleteCallOutPopupPage, DeleteCallOutPopupViewModel>(services, NavigationRoutes.DeleteCallOut);

            //BankDuty
            NavigationRegistry.RegisterForNavigation<AvailableBankDutiesPage, AvailableBankDutiesViewModel>(services, NavigationRoutes.AvailableBankDuties);
            // AvailableBankDutiesInfo is a full page route, separate from AvailableBankDuties.
            NavigationRegistry.RegisterForNavigation<AvailableBankDutiesInfoPage, AvailableBankDutiesInfoViewModel>(services, NavigationRoutes.AvailableBankDutiesInfo);
            // AvailableBankDutiesFilter and BankDutyFilterOptionPickerPopup are separate routes.
            // The view model of the filter page is also used by the UnitPreferencesFilter
            // registration below.
            NavigationRegistry.RegisterForNavigation<AvailableBankDutiesFilterPage, AvailableBankDutiesFilterViewModel>(services, NavigationRoutes.AvailableBankDutiesFilter);
            NavigationRegistry.RegisterForNavigation<BankDutyFilterOptionPickerPopupPage, BankDutyFilterOptionPickerPopupViewModel>(services, NavigationRoutes.BankDutyFilterOptionPickerPopup);
            // UnitPreferencesFilterPage comes from the BankDuties.UnitPreferences namespace but
            // reuses AvailableBankDutiesFilterViewModel, the same view model as the
            // AvailableBankDutiesFilter route above. A change to that view model affects both
            // filter screens.
            NavigationRegistry.RegisterForNavigation<UnitPreferencesFilterPage, AvailableBankDutiesFilterViewModel>(services, NavigationRoutes.UnitPreferencesFilter);

            // Popups for booking a bank duty and for expressing or removing interest. Each action
            // has separate success and failed popups.
            NavigationRegistry.RegisterForNavigation<BookDutyOverviewPopUpPage, BookDutyOverviewPopUpViewModel>(services, NavigationRoutes.BookDutyOverviewPopUp);
            // The success popup name includes Bank, as BookBankDutySuccessPopUp, while the failed
            // popup on the next line is BookDutyFailedPopUp without it.
            NavigationRegistry.RegisterForNavigation<BookBankDutySuccessPopUpPage, BookBankDutySuccessPopUpViewModel>(services, NavigationRoutes.BookBankDutySuccessPopUp);
            NavigationRegistry.RegisterForNavigation<BookDutyFailedPopUpPage, BookDutyFailedPopUpViewModel>(services, NavigationRoutes.BookDutyFailedPopUp);
            // ExpressInterestSuccessPopUp and ExpressInterestFailedPopUp are separate
            // registrations with their own view models.
            NavigationRegistry.RegisterForNavigation<ExpressInterestSuccessPopUpPage, ExpressInterestSuccessPopUpViewModel>(services, NavigationRoutes.ExpressInterestSuccessPopUp);
            NavigationRegistry.RegisterForNavigation<ExpressInterestFailedPopUpPage, ExpressInterestFailedPopUpViewModel>(services, NavigationRoutes.ExpressInterestFailedPopUp);
            // BookFilledBankDutyPopUp has its own route and view model, separate from
            // BookDutyOverviewPopUp.
            NavigationRegistry.RegisterForNavigation<BookFilledBankDutyPopUpPage, BookFilledBankDutyPopUpViewModel>(services, NavigationRoutes.BookFilledBankDutyPopUp);
            // RemoveExpressInterestSuccessPopUp and RemoveExpressInterestFailedPopUp follow the
            // same success and failed split as ExpressInterest.
            NavigationRegistry.RegisterForNavigation<RemoveExpressInterestSuccessPopUpPage, RemoveExpressInterestSuccessPopUpViewModel>(services, NavigationRoutes.RemoveExpressInterestSuccessPopUp);
            NavigationRegistry.RegisterForNavigation<RemoveExpressInterestFailedPopUpPage, RemoveExpressInterestFailedPopUpViewModel>(services, NavigationRoutes.RemoveExpressInterestFailedPopUp);

            //Bank Block
            NavigationRegistry.RegisterForNavigation<BankBlockDutyDetailsPage, BankBlockDutyDetailsViewModel>(services, NavigationRoutes.BankBlockDutyDetails);
            // The block booking flow has a confirm popup and then separate success and failed
            // popups.
            NavigationRegistry.RegisterForNavigation<ConfirmBookBlockPopupPage, ConfirmBookBlockPopupViewModel>(services, NavigationRoutes.ConfirmBookBlockPopup);
            // The block booking popups spell Popup with a lowercase u, unlike the bank duty popups
            // above, which use PopUp.
            NavigationRegistry.RegisterForNavigation<BookBlockSuccessPopupPage, BookBlockSuccessPopupViewModel>(services, NavigationRoutes.BookBlockSuccessPopup);
            NavigationRegistry.RegisterForNavigation<BookBlockFailedPopupPage, BookBlockFailedPopupViewModel>(services, NavigationRoutes.BookBlockFailedPopup);


            // Popups for cancelling a duty. Each one has its own route, separate from the bank
            // duty and block booking popups above.
            NavigationRegistry.RegisterForNavigation<CancelDutyPopUpPage, CancelDutyPopUpViewModel>(services, NavigationRoutes.CancelDutyPopUp);
            // The page type is spelled CancelDutyReasonsPopUpPage, while its view model is spelled
            // CancelDutyReasonsPopupViewModel, so the capitalisation of Up differs between them.
            NavigationRegistry.RegisterForNavigation<CancelDutyReasonsPopUpPage, CancelDutyReasonsPopupViewModel>(services, NavigationRoutes.CancelDutyReasonsPopUp);
            // CancelDutyOverviewPopUp is a separate route from BookDutyOverviewPopUp, each with
            // its own view model.
            NavigationRegistry.RegisterForNavigation<CancelDutyOverviewPopUpPage, CancelDutyOverviewPopUpViewModel>(services, NavigationRoutes.CancelDutyOverviewPopUp);

            //Record Availability
            NavigationRegistry.RegisterForNavigation<RecordAvailabilityPage, RecordAvailabilityViewModel>(services, NavigationRoutes.RecordAvailability);
            // AvailabilityTypesPopup is a popup in the Record Availability group.
            NavigationRegistry.RegisterForNavigation<AvailabilityTypesPopupPage, AvailabilityTypesPopupViewModel>(services, NavigationRoutes.AvailabilityTypesPopup);
            // The routes AddAvailabilitySuccessPopUp and AddAvailabilityFailedPopUp have a capital
            // U, while the page and view model types spell Popup.
            NavigationRegistry.RegisterForNavigation<AddAvailabilitySuccessPopupPage, AddAvailabilitySuccessPopupViewModel>(services, NavigationRoutes.AddAvailabilitySuccessPopUp);
            NavigationRegistry.RegisterForNavigation<AddAvailabilityFailedPopupPage, AddAvailabilityFailedPopupViewModel>(services, NavigationRoutes.AddAvailabilityFailedPopUp);
            // DeleteAvailabilityPopup is registered separately from the add availability popups.
            NavigationRegistry.RegisterForNavigation<DeleteAvailabilityPopupPage, DeleteAvailabilityPopupViewModel>(services, NavigationRoutes.DeleteAvailabilityPopup);

            //CloudStaff
            NavigationRegistry.RegisterForNavigation<CloudStaffOptInPage, CloudStaffOptInViewModel>(services, NavigationRoutes.CloudStaffOptIn);
            // CloudStaffOptOutPopup, CloudStaffOptInPopup below and the CloudStaffOptIn page above
            // are three separate routes.
            NavigationRegistry.RegisterForNavigation<CloudStaffOptOutPopupPage, CloudStaffOptOutPopupViewModel>(services, NavigationRoutes.CloudStaffOptOutPopup);
            // CloudStaffPreferencesPopup is distinct from UnitPreferencesFilter in the BankDuty
            // group.
            NavigationRegistry.RegisterForNavigation<CloudStaffPreferencesPopupPage, CloudStaffPreferencesPopupViewModel>(services, NavigationRoutes.CloudStaffPreferencesPopup);
            // The route CloudStaffClusterOrganisation is singular, while the page and view model
            // types are plural Organisations.
            NavigationRegistry.RegisterForNavigation<CloudStaffClusterOrganisationsPage, CloudStaffClusterOrganisationsViewModel>(services, NavigationRoutes.CloudStaffClusterOrganisation);
            NavigationRegistry.RegisterForNavigation<CloudStaffTermsAndConditionsPage, CloudStaffTermsAndConditionsViewModel>(services, NavigationRoutes.CloudStaffTermsAndConditions);
            NavigationRegistry.RegisterForNavigation<SuccessfullyJoinedCloudStaffPage, SuccessfullyJoinedCloudStaffViewModel>(services, NavigationRoutes.SuccessfullyJoinedCloudStaff);
            // CloudStaffOptInPopup is a popup and CloudStaffOptIn is a page. They are different
            // routes with different view models.
            NavigationRegistry.RegisterForNavigation<CloudStaffOptInPopupPage, CloudStaffOptInPopupViewModel>(services, NavigationRoutes.CloudStaffOptInPopup);
            NavigationRegistry.RegisterForNavigation<CloudStaffOptInMessagePage, CloudStaffOptInMessageViewModel>(services, NavigationRoutes.CloudStaffOptInMessage);
            // GettingTherePopup is registered in the CloudStaff group.
            NavigationRegistry.RegisterForNavigation<GettingTherePopupPage, GettingTherePopupViewModel>(services, NavigationRoutes.GettingTherePopup);

            //TimeClocks
            NavigationRegistry.RegisterForNavigation<ClockInOutPopupPage, ClockInOutPopupViewModel>(services, NavigationRoutes.ClockInOutPopup);
            // ClockInOutPopup and ClockInOutSuccessPopup are the TimeClocks popups, and the
            // ClockInOut page on the next line is a separate route.
            NavigationRegistry.RegisterForNavigation<ClockInOutSuccessPopupPage, ClockInOutSuccessPopupViewModel>(services, NavigationRoutes.ClockInOutSuccessPopup);
            NavigationRegistry.RegisterForNavigation<ClockInOutPage, ClockInOutViewModel>(services, NavigationRoutes.ClockInOut);

            //PayPeriodConfirmation
            NavigationRegistry.RegisterForNavigation<PersonPayPeriodConfirmationPage, PersonPayPeriodConfirmationViewModel>(services, NavigationRoutes.PayPeriodConfirmation);
            // This popup type has no Page suffix. Its route names the month choice for historical
            // data, not the popup class.
            NavigationRegistry.RegisterForNavigation<SelectMonthForHistoricalPayPeriodConfirmationsPopup, SelectMonthForHistoricalPayPeriodConfirmationsPopupViewModel>(services, NavigationRoutes.PayPeriodConfirmationChooseMonthForHistoricalData);
            // The popup type is spelled SelectYearForHistoricalPayPeriodConfrimationsPopup. Its
            // view model is spelled SelectYearForHistoricalPayPeriodConfirmationsPopupViewModel.
            // Both are used exactly as declared.
            NavigationRegistry.RegisterForNavigation<SelectYearForHistoricalPayPeriodConfrimationsPopup, SelectYearForHistoricalPayPeriodConfirmationsPopupViewModel>(services, NavigationRoutes.PayPeriodConfirmationChooseYearForHistoricalData);

            // This filter page for the historical tab is a full page, not a popup like the month
            // and year pickers above.
            NavigationRegistry.RegisterForNavigation<PayPeriodConfirmationHistoricalTabFilterPage, PayPeriodConfirmationHistoricalTabFilterViewModel>(services, NavigationRoutes.PayPeriodConfirmationHistoricalTabFilter);
        }
    }
}
