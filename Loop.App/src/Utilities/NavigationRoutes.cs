/*
 * Supplies the fixed text keys that screens and popups are registered and navigated under, grouped
 * into popups, the sign-in flow, the unconnected user's screens and the main signed-in screens.
 * Nearly every member is a getter-only, expression-bodied property that returns a literal, so
 * nothing can be assigned and every read gives the same text. The only values built from others
 * are four static readonly routes and the reset properties. The static initialiser sets each route
 * once by joining Navigation, a slash and one page key, and each reset property puts a slash in
 * front of one of those routes. There is no mutable state and no required call order.
 */
namespace Loop.App.Utilities
{
    /// <summary>
    /// Holds the string keys used to navigate between screens and popups. It also composes the
    /// fixed start routes for signed-in, signed-out, unconnected and cloud staff users. Only static
    /// members exist here, and the values are compared as route text, so a changed value targets a
    /// different key.
    /// </summary>
    public class NavigationRoutes
    {
        /// <summary>
        /// Each "../" segment is one step back, and the number of segments matches the property
        /// name: one, two or three. Add new depths by repeating the segment rather than by other
        /// separators.
        /// </summary>
        public static string GoBackOnePage => "../";
        public static string GoBackTwoPages => "../../";
        public static string GoBackThreePages => "../../../";

        /// <summary>
        /// These four fields are set once, in the static initialiser, but they read
        /// expression-bodied properties declared further down, so textual order does not matter
        /// today. If Navigation or a page-name property became a static readonly field declared
        /// below this line, it would still be null here. string.Concat treats null as empty, so
        /// SignedInRoute would quietly become "/HomePage" instead of throwing. Example:
        /// SignedInRoute is "NavigationPage/HomePage" and SignedOutRoute is
        /// "NavigationPage/AuthenticationPage".
        /// </summary>
        public static readonly string UnconnectedSignedInRoute = string.Concat(Navigation, "/", UnconnectedHomeMenu);
        /// <summary>
        /// Reads Navigation and HomeMenu once, during static initialisation. ResetSignedInRoute
        /// reads this field instead of rebuilding the text, so editing HomeMenu's literal changes
        /// both the plain and the reset signed-in route together.
        /// </summary>
        public static readonly string SignedInRoute = string.Concat(Navigation, "/", HomeMenu);
        /// <summary>
        /// Built from Authentication, not RegistrationLanding, so the signed-out start lands on the
        /// authentication screen. ResetSignedOutRoute prefixes this field with a slash, so any
        /// change here carries over to it.
        /// </summary>
        public static readonly string SignedOutRoute = string.Concat(Navigation, "/", Authentication);
        /// <summary>
        /// Unlike the other three composed routes, this one has no reset form here. Add a "/" form
        /// alongside the others if it is ever needed.
        /// </summary>
        public static readonly string CloudStaffRoute = string.Concat(Navigation, "/", CloudStaffOptIn);

        // reset signedin  layout
        public static string ResetUnconnectedSignedInRoute => $"/{UnconnectedSignedInRoute}";
        /// <summary>
        /// The reset routes differ from the plain routes only by the leading slash. Example:
        /// "/NavigationPage/HomePage". Each read builds a new string from fixed inputs, so every
        /// read yields the same value. Keep the plain form where the leading slash is not wanted.
        /// </summary>
        public static string ResetSignedInRoute => $"/{SignedInRoute}";

        // reset signedout layout
        public static string ResetSignedOutRoute => $"/{SignedOutRoute}";

        #region Popups

        /// <summary>
        /// Region grouping has no effect on values. Popup keys also appear in the auth and main
        /// stack regions, so search the whole class before adding a key to avoid a duplicate value
        /// under a new name.
        /// </summary>
        public static string DateRangePickerPopup => "DateRangePickerPopupPage";
        /// <summary>
        /// The pickers use three separate keys: this one, DateRangePickerPopup and DatePickerPopup.
        /// The single-date picker has no "Range" in its value, so choose the key that matches the
        /// picker actually wanted.
        /// </summary>
        public static string TimeRangePickerPopup => "TimeRangePickerPopupPage";
        /// <summary>
        /// A generic error key, separate from AuthenticationErrorPopup and ConnectionErrorPopup
        /// further down. Each value opens its own registration, so using this one where a specific
        /// error screen is meant shows a different popup.
        /// </summary>
        public static string ErrorPopup => "ErrorPopupPage";
        public static string MediaOptionsPopup => "MediaOptionsPopupPage";
        public static string DatePickerPopup => "DatePickerPopupPage";
        /// <summary>
        /// Removing and blocking a connection use two distinct popup keys here and on the next
        /// line, even though the flows sound alike.
        /// </summary>
        public static string RemoveConnectionPopup => "RemoveConnectionPopupPage";
        public static string BlockConnectionPopup => "BlockConnectionPopupPage";
        /// <summary>
        /// This key and the next differ by "Connection" against "Connections" and by "Menu". Match
        /// the full value when choosing between them.
        /// </summary>
        public static string ApprovedConnectionOptionsPopup => "ApprovedConnectionOptionsPopupPage";
        public static string ApprovedConnectionsMenuOptionsPopup => "ApprovedConnectionsMenuOptionsPopupPage";
        public static string ConnectionAdditionalOptionsPopup => "ConnectionAdditionalOptionsPopupPage";
        public static string NotConnectedAdditionalOptionsPopup => "NotConnectedAdditionalOptionsPopupPage";
        /// <summary>
        /// Blocking from a user profile has its own key, separate from BlockPeopleOptionsPopup and
        /// BlockConnectionPopup.
        /// </summary>
        public static string UserProfileBlockProfilePopup => "UserProfileBlockProfilePopupPage";
        public static string RequestedConnectionPopup => "RequestedConnectionPopupPage";
        /// <summary>
        /// The values here end in "OptionsPopupPage". The screens with the same stem are
        /// BlockPeople and UnblockPeople in the main stack, whose values end only in "Page", so the
        /// popup and screen keys cannot be swapped.
        /// </summary>
        public static string BlockPeopleOptionsPopup => "BlockPeopleOptionsPopupPage";
        public static string ModeratorOptionsPopup => "ModeratorOptionsPopupPage";
        public static string ControllerOptionsPopup => "ControllerOptionsPopupPage";
        /// <summary>
        /// Two group-removal keys exist: this confirmation key and GroupRemoveMemberPopup a few
        /// lines down. Their values differ only by the word "Confirmation".
        /// </summary>
        public static string GroupRemoveMemberConfirmationPopup => "GroupRemoveMemberConfirmationPopupPage";
        public static string UnblockPeopleOptionsPopup => "UnblockPeopleOptionsPopupPage";
        public static string GroupsOptionsPopup => "GroupsOptionsPopupPage";
        public static string GroupRemoveMemberPopup => "GroupRemoveMemberPopupPage";
        /// <summary>
        /// The wrong-password popup key is separate from ClosedGroupPIN, whose value is
        /// "ClosedGroupPINSetPage".
        /// </summary>
        public static string ClosedGroupWrongPasswordPopup => "ClosedGroupWrongPasswordPopupPage";
        public static string GroupActionsPopup => "GroupActionsPopupPage";
        /// <summary>
        /// Confirmation keys use "Confirm" in some values and "Confirmation" in others. For
        /// example, this one says "Confirm", while PageRemovePostConfirmationPopup says
        /// "Confirmation", so check the exact suffix.
        /// </summary>
        public static string RemoveGroupPostConfirmPopup => "RemoveGroupPostConfirmPopupPage";
        public static string GroupNewsfeedInfoPopup => "GroupNewsfeedInfoPopupPage";
        public static string RemovePostCommentConfirmPopup => "RemovePostCommentConfirmPopupPage";
        public static string GroupPostOptionsPopup => "GroupPostOptionsPopupPage";
        public static string GroupInfoPopup => "GroupInfoPopupPage";
        public static string PostCommentOptionsPopup => "PostCommentOptionsPopupPage";
        public static string ChatGalleryPopup => "ChatGalleryPopupPage";
        /// <summary>
        /// Chat and post comments each have their own no-internet key. PostCommentNoInternetPopup
        /// is a different value further down.
        /// </summary>
        public static string ChatNoInternetPopup => "ChatNoInternetPopupPage";
        public static string ChatMessageInfoPopup => "ChatMessageInfoPopupPage";
        /// <summary>
        /// ChatWarningPopup and ChatNoReplyPopup, in the main stack, are separate keys for chat
        /// notices.
        /// </summary>
        public static string ChatWarningPopup => "ChatWarningPopupPage";
        public static string MessageThreadActionsPopup => "MessageThreadActionsPopupPage";
        public static string RemoveMessageConfirmPopup => "RemoveMessageConfirmPopupPage";
        public static string PostOptionsPopup => "PostOptionsPopupPage";
        public static string PostRemoveConfirmPopup => "PostRemoveConfirmPopupPage";
        /// <summary>
        /// The "Ignore" confirmation is distinct from PostRemoveConfirmPopup on the line above,
        /// even though both act on a post.
        /// </summary>
        public static string PostIgnorePageConfirmPopup => "PostIgnorePageConfirmPopupPage";
        public static string PageOptionsPopup => "PageOptionsPopupPage";
        public static string PageSelectTrustWarningPopup => "PageSelectTrustWarningPopupPage";
        public static string PageSettingsWarningPopup => "PageSettingsWarningPopupPage";
        public static string PageSettingsConfirmPopup => "PageSettingsConfirmPopupPage";
        /// <summary>
        /// Removing a page admin has two keys: this one and PageRemoveAdminConfirmationPopup, whose
        /// value adds "Confirmation". Using the wrong one opens the other step.
        /// </summary>
        public static string PageRemoveAdminPopup => "PageRemoveAdminPopupPage";
        public static string PagePostOptionsPopup => "PagePostOptionsPopupPage";
        /// <summary>
        /// PageOptionsPopup, PagePostOptionsPopup and this key all start with "Page" and end in
        /// "OptionsPopupPage". Only the middle word tells them apart.
        /// </summary>
        public static string PageDetailsOptionsPopup => "PageDetailsOptionsPopupPage";
        public static string PageNewsfeedInfoPopup => "PageNewsfeedInfoPopupPage";
        public static string PermissionRequiredPopup => "PermissionRequiredPopupPage";
        public static string PageRemoveAdminConfirmationPopup => "PageRemoveAdminConfirmationPopupPage";
        public static string PageRemovePostConfirmationPopup => "PageRemovePostConfirmationPopupPage";
        /// <summary>
        /// Separate from UnauthorizedAccessPopup in the auth region. Both values start with
        /// "Unauthorized", but the next word differs.
        /// </summary>
        public static string UnauthorizedInfoPopup => "UnauthorizedInfoPopupPage";
        public static string LogoutPopup => "LogoutPopupPage";
        /// <summary>
        /// The comment-specific no-internet key sits beside ChatNoInternetPopup rather than
        /// replacing it.
        /// </summary>
        public static string PostCommentNoInternetPopup => "PostCommentNoInternetPopupPage";
        public static string TimelineDutyPopup => "TimelineDutyPopupPage";
        /// <summary>
        /// The user-profile popups here and on the next line differ by "Confirm" against "Photo".
        /// UserProfileBlockProfilePopup is a third, separate key.
        /// </summary>
        public static string UserProfileConfirmPopup => "UserProfileConfirmPopupPage";
        public static string UserProfilePhotoPopup => "UserProfilePhotoPopupPage";
        /// <summary>
        /// The connection-failure popup has its own value, distinct from ErrorPopup and
        /// ChatNoInternetPopup.
        /// </summary>
        public static string ConnectionErrorPopup => "ConnectionErrorPopupPage";
        public static string SendReportSuccessPopup => "SendReportSuccessPopupPage";
        public static string SortImagePopup => "SortImagePopupPage";
        public static string ChangesConfirmPopup => "ChangesConfirmPopupPage";
        /// <summary>
        /// This value ends in "View", not "Page", unlike its neighbours. Do not normalise it
        /// without changing the key it is matched against.
        /// </summary>
        public static string CopyableLabelPopup => "CopyableLabelPopupView";
        /// <summary>
        /// Sits after CopyableLabelPopup and returns to the usual "PopupPage" ending.
        /// </summary>
        public static string NoAccessPopup => "NoAccessPopupPage";
        /// <summary>
        /// The roster month and year pickers are separate from SelectYearPopup in the main stack,
        /// which has no "Roster" in its value. They are also separate from the pay-period month and
        /// year popups near the end.
        /// </summary>
        public static string SelectRosterMonthPopup => "SelectRosterMonthPopupPage";
        public static string SelectRosterYearPopup => "SelectRosterYearPopupPage";

        #endregion

        /// <summary>
        /// This is the first segment of every composed route above. Changing it changes
        /// SignedInRoute, SignedOutRoute, UnconnectedSignedInRoute, CloudStaffRoute and all reset
        /// routes at once.
        /// </summary>
        public static string Navigation => "NavigationPage";

        #region AuthStack

        /// <summary>
        /// No composed route in this class includes this key, so it is reached only by using the
        /// key on its own.
        /// </summary>
        public static string RegistrationLanding => "RegistrationLandingPage";
        /// <summary>
        /// Also the second segment of SignedOutRoute and ResetSignedOutRoute.
        /// </summary>
        public static string Authentication => "AuthenticationPage";
        /// <summary>
        /// The loading key is separate from Authentication. Swapping them in SignedOutRoute would
        /// change where the signed-out start lands.
        /// </summary>
        public static string AuthenticationLoading => "AuthenticationLoadingPage";
        /// <summary>
        /// Popup keys for the sign-in flow sit here rather than in the Popups region. Values still
        /// end in "PopupPage".
        /// </summary>
        public static string AuthenticationErrorPopup => "AuthenticationErrorPopupPage";
        public static string UnauthorizedAccessPopup => "UnauthorizedAccessPopupPage";
        /// <summary>
        /// The email verification screens each have their own value, running from this failure key
        /// through success. Only the sent key, two lines down, is a popup.
        /// </summary>
        public static string EmailVerificationFailed => "EmailVerificationFailedPage";
        public static string EmailVerification => "EmailVerificationPage";
        public static string EmailVerificationResend => "EmailVerificationResendPage";
        /// <summary>
        /// The property name has no "Popup", but the value does. Look up by
        /// "EmailVerificationSentPopupPage".
        /// </summary>
        public static string EmailVerificationSent => "EmailVerificationSentPopupPage";
        public static string EmailVerificationSuccess => "EmailVerificationSuccessPage";
        public static string RegistrationProcessExitPopup => "RegistrationProcessExitPopupPage";
        /// <summary>
        /// The value uses "Organization", while Organistations and CloudStaffClusterOrganisation
        /// use "Organisation" and OrganizationPopup uses "Organization". Spelling must match each
        /// value exactly.
        /// </summary>
        public static string ConnectOrganization => "ConnectOrganizationPage";
        /// <summary>
        /// The association screen and its success screen, on the next line, have separate keys.
        /// </summary>
        public static string AssociateAccounts => "AssociateAccountsPage";
        public static string AssociateAccountsSuccess => "AssociateAccountsSuccessPage";
        public static string Onboarding => "OnboardingPage";
        /// <summary>
        /// A screen for a blocked account, distinct from BlockedConnections, which lists
        /// connections.
        /// </summary>
        public static string BlockedUser => "BlockedUserPage";

        #endregion

        #region UnconnectedStack

        /// <summary>
        /// Also the second segment of UnconnectedSignedInRoute and its reset form. The value is
        /// "UnconnectedHomePage", not the property name plus "Page", so do not derive it from the
        /// name.
        /// </summary>
        public static string UnconnectedHomeMenu => "UnconnectedHomePage";
        /// <summary>
        /// Several values in this group are a main-stack value with "Unconnected" in front. For
        /// example, this is "UnconnectedTimelinePage" against Timeline's "TimelinePage".
        /// UnconnectedMenu and UnconnectedPeople have no such counterpart, so the pattern cannot be
        /// assumed.
        /// </summary>
        public static string UnconnectedTimeline => "UnconnectedTimelinePage";
        public static string UnconnectedRoster => "UnconnectedRosterPage";
        /// <summary>
        /// The main stack's menu key is MoreMenu, "MoreMenuPage". This value drops "More", so it is
        /// not the main value with a prefix.
        /// </summary>
        public static string UnconnectedMenu => "UnconnectedMenuPage";
        public static string UnconnectedMessages => "UnconnectedMessagesPage";
        public static string UnconnectedNotifications => "UnconnectedNotificationsPage";
        public static string UnconnectedGroups => "UnconnectedGroupsPage";
        /// <summary>
        /// "Pages" appears twice because the feature name ends in "Pages" and the "Page" suffix is
        /// added after it. Pages uses "PagesPage" the same way.
        /// </summary>
        public static string UnconnectedPages => "UnconnectedPagesPage";
        public static string UnconnectedPeople => "UnconnectedPeoplePage";
        /// <summary>
        /// This group has one popup key. It keeps the usual "PopupPage" ending.
        /// </summary>
        public static string UnconnectedPopup => "UnconnectedPopupPage";

        #endregion

        #region UserMainNavigationStack

        /// <summary>
        /// Also the second segment of SignedInRoute and ResetSignedInRoute.
        /// </summary>
        public static string HomeMenu => "HomePage";
        /// <summary>
        /// The main stack's timeline key is the value that UnconnectedTimeline prefixes with
        /// "Unconnected".
        /// </summary>
        public static string Timeline => "TimelinePage";
        public static string Roster => "RosterPage";
        /// <summary>
        /// The messaging keys are split: Messages for the list, NewChat to start one, and Chat for
        /// a conversation. Each has its own value.
        /// </summary>
        public static string Messages => "MessagesPage";
        public static string Notifications => "NotificationsPage";
        public static string MoreMenu => "MoreMenuPage";
        public static string Settings => "SettingsPage";
        public static string NewChat => "NewChatPage";
        public static string GroupChatName => "GroupChatNamePage";
        /// <summary>
        /// Reporting a user is separate from ReportMenu, AnonymousReport and DirectReport further
        /// down.
        /// </summary>
        public static string ReportUser => "ReportUserPage";
        public static string MessageInfo => "MessageInfoPage";
        /// <summary>
        /// The connection lists each have a key ending in "ConnectionsPage". Connections and
        /// ProfileConnections, further down, are two more separate values.
        /// </summary>
        public static string SearchConnections => "SearchConnectionsPage";
        public static string ApprovedConnections => "ApprovedConnectionsPage";
        public static string SuggestedConnections => "SuggestedConnectionsPage";
        public static string RequestedConnections => "RequestedConnectionsPage";
        public static string PendingConnections => "PendingConnectionsPage";
        public static string BlockedConnections => "BlockedConnectionsPage";
        public static string MessageParticipants => "MessageParticipantsPage";
        public static string AddParticipants => "AddParticipantsPage";
        public static string AddThreadAdmins => "AddThreadAdminsPage";
        /// <summary>
        /// Chat participant popups sit in this region rather than in Popups. Their values still end
        /// in "PopupPage".
        /// </summary>
        public static string MessageParticipantActionsPopup => "MessageParticipantActionsPopupPage";
        public static string MessageParticipantRemovePopup => "MessageParticipantRemovePopupPage";
        /// <summary>
        /// The photo and image keys are separate: this one, UserProfilePhotos, ImagesCollection,
        /// ImagesViewer and ChatGalleryPopup.
        /// </summary>
        public static string PhotosGallery => "PhotosGalleryPage";
        public static string CreatePost => "CreatePostPage";
        public static string ChatInfo => "ChatInfoPage";
        /// <summary>
        /// The value is "PoliciesPage" and has no "MainMenu" in it.
        /// </summary>
        public static string PoliciesMainMenu => "PoliciesPage";
        public static string GlobalSearch => "GlobalSearchPage";
        public static string Chat => "ChatPage";
        public static string MyPages => "MyPagesPage";
        public static string ModeratingPages => "ModeratingPagesPage";
        public static string PageNewsfeed => "PageNewsfeedPage";
        /// <summary>
        /// SelectSingleTrust, further down, is a separate screen. The two values differ by
        /// "Single".
        /// </summary>
        public static string SelectTrust => "SelectTrustPage";
        public static string AddPageAdmins => "AddPageAdminsPage";
        /// <summary>
        /// "Page" appears twice: once from the feature name and once from the suffix. Keep both
        /// when matching.
        /// </summary>
        public static string CreateNewPage => "CreateNewPagePage";
        public static string ChatImage => "ChatImagePage";
        public static string ReportMenu => "ReportMenuPage";
        public static string AnonymousReport => "AnonymousReportPage";
        public static string DirectReport => "DirectReportPage";
        public static string UserProfile => "UserProfilePage";
        public static string UserProfilePhotos => "UserProfilePhotosPage";
        /// <summary>
        /// SuggestedConnections, SuggestedPages and SuggestedGroups follow the same
        /// "Suggested…Page" form but are three keys.
        /// </summary>
        public static string SuggestedPages => "SuggestedPagesPage";
        public static string PostLikes => "PostLikesPage";
        public static string PostComments => "PostCommentsPage";
        /// <summary>
        /// There are three editing screens with separate keys: this one for chats, EditName and
        /// EditField.
        /// </summary>
        public static string ChatEditName => "ChatEditNamePage";
        public static string GroupNewsfeed => "GroupNewsfeedPage";
        /// <summary>
        /// Groups, MyGroups, ModeratingGroups and SuggestedGroups are four separate screen keys.
        /// </summary>
        public static string Groups => "GroupsPage";
        /// <summary>
        /// This value ends in "View", not "Page", unlike most entries.
        /// </summary>
        public static string ProfileSettings => "ProfileSettingsView";
        public static string EditField => "EditFieldPage";
        public static string ManageProfileDetails => "ManageProfileDetailsPage";
        public static string ProfileConnections => "ProfileConnectionsPage";
        public static string AdminSettings => "AdminSettingsPage";
        public static string SelectSingleTrust => "SelectSingleTrustPage";
        /// <summary>
        /// The moderator screens here and the controller screens further down follow the same
        /// Manage/Add naming, but their values are unrelated.
        /// </summary>
        public static string ManageModerators => "ManageModeratorsPage";
        public static string AddModerators => "AddModeratorsPage";
        public static string Insights => "InsightsPage";
        public static string PageSettings => "PageSettingsPage";
        public static string PageFollowers => "PageFollowersPage";
        /// <summary>
        /// EditName is separate from ChatEditName, which has the same ending but a "Chat" prefix.
        /// </summary>
        public static string EditName => "EditNamePage";
        public static string MyGroups => "MyGroupsPage";
        public static string GroupInvites => "GroupInvitesPage";
        public static string CreateGroup => "CreateGroupPage";
        public static string AddGroupMembers => "AddGroupMembersPage";
        public static string ManageControllers => "ManageControllersPage";
        public static string AddControllers => "AddControllersPage";
        public static string SuggestedGroups => "SuggestedGroupsPage";
        /// <summary>
        /// The images collection has its own key, apart from ImagesViewer and PhotosGallery.
        /// </summary>
        public static string ImagesCollection => "ImagesCollectionPage";
        /// <summary>
        /// The value is the bare word "Files" with no "Page" suffix.
        /// </summary>
        public static string Files => "Files";
        /// <summary>
        /// These values lack the "OptionsPopup" part that BlockPeopleOptionsPopup and
        /// UnblockPeopleOptionsPopup carry.
        /// </summary>
        public static string BlockPeople => "BlockPeoplePage";
        public static string UnblockPeople => "UnblockPeoplePage";
        public static string GroupMembers => "GroupMembersPage";
        public static string GroupSettings => "GroupSettingsPage";
        /// <summary>
        /// The value adds "Set", which is not in the property name. Match on
        /// "ClosedGroupPINSetPage".
        /// </summary>
        public static string ClosedGroupPIN => "ClosedGroupPINSetPage";
        /// <summary>
        /// The personal roster settings key is separate from TeamRosterSettings further down.
        /// </summary>
        public static string PersonalRosterSettings => "PersonalRosterSettingsPage";
        /// <summary>
        /// The value "MuteSettingsPage" does not follow the property name, so look up keys by
        /// value, not by name.
        /// </summary>
        public static string MuteGroupSettings => "MuteSettingsPage";
        public static string ModeratingGroups => "ModeratingGroupsPage";
        /// <summary>
        /// The value is "AboutPage", not built from the property name.
        /// </summary>
        public static string AboutApp => "AboutPage";
        public static string RosterWeek => "RosterWeekPage";
        public static string Pages => "PagesPage";
        public static string Connections => "ConnectionsPage";
        /// <summary>
        /// The property name and value are spelled differently. Lookups by value must use
        /// "OrganisationsPage".
        /// </summary>
        public static string Organistations => "OrganisationsPage";
        /// <summary>
        /// Team roster popups sit here in the main stack, next to TeamRosterSettings and
        /// TeamRosterFilterOptionsPopup.
        /// </summary>
        public static string TeamRosterUnitsPopup => "TeamRosterUnitsPopupPage";
        public static string UserProfileSkills => "UserProfileSkillsPage";
        public static string UserProfileWorkContracts => "UserProfileWorkContractsPage";
        public static string UserProfilePostings => "UserProfilePostingsPage";
        public static string TeamRosterSettings => "TeamRosterSettingsPage";
        public static string DutyDetailsPopup => "DutyDetailsPopupPage";
        public static string TeamRosterFilterOptionsPopup => "TeamRosterFilterOptionsPopupPage";
        /// <summary>
        /// The survey screen and its two popups, on the next lines, share the "Survey" stem but
        /// have separate keys.
        /// </summary>
        public static string FillSurvey => "FillSurveyPage";
        public static string SurveyAnswerPopup => "SurveyAnswerPopupPage";
        public static string SurveyWarningPopup => "SurveyWarningPopupPage";
        public static string ChatNoReplyPopup => "ChatNoReplyPopupPage";
        /// <summary>
        /// The open-roster request screen is separate from ConfirmRequestDuty and the success and
        /// failure popups that follow it.
        /// </summary>
        public static string RequestDutyOpenRosters => "RequestDutyOpenRostersPage";
        public static string PeriodInformationPopup => "PeriodInformationPopupPage";
        public static string DutyOverview => "DutyOverviewPage";
        /// <summary>
        /// This value lacks the "Page" suffix that the neighbouring popups carry.
        /// </summary>
        public static string DutyOverviewWeekPickerPopup => "DutyOverviewWeekPickerPopup";
        public static string ConfirmRequestDuty => "ConfirmRequestDutyPage";
        public static string AvailableDutiesOtherStaffDuties => "AvailableDutiesOtherStaffDutiesPage";
        public static string RequestDutySuccessPopup => "RequestDutySuccessPopupPage";
        public static string RequestDutyFailedPopup => "RequestDutyFailedPopupPage";
        public static string RemoveRequestDutyFailedPopup => "RemoveRequestDutyFailedPopupPage";
        /// <summary>
        /// The leave screens and popups from here on share the "Leave" stem, and each has its own
        /// key.
        /// </summary>
        public static string LeaveLandingSection => "LeaveLandingSectionPage";
        public static string LeaveEntitlementDetails => "LeaveEntitlementDetailsPage";
        public static string RosterActionsPopup => "RosterActionsPopupPage";
        public static string SelectYearPopup => "SelectYearPopupPage";
        public static string SelectEntitlementPopup => "SelectEntitlementPopupPage";
        /// <summary>
        /// RequestLeavePopup and RequestLeave differ only by "Popup". They are separate
        /// registrations, one a popup and one a screen.
        /// </summary>
        public static string RequestLeavePopup => "RequestLeavePopupPage";
        public static string RequestLeave => "RequestLeavePage";
        public static string RequestLeaveSuccessPopup => "RequestLeaveSuccessPopupPage";
        public static string RequestLeaveFailedPopup => "RequestLeaveFailedPopupPage";
        public static string RequestLeaveWrongTimePopup => "RequestLeaveWrongTimePopupPage";
        public static string ConfirmExitRequestLeavePopup => "ConfirmExitRequestLeavePopupPage";
        public static string OtherStaffLeavesPopup => "OtherStaffLeavesPopupPage";
        public static string AffectedDuties => "AffectedDutiesPage";
        public static string DutyNextSteps => "DutyNextStepsPage";
        public static string UsefulLinks => "UsefulLinksPage";
        public static string LeavePostingsPopup => "LeavePostingsPopupPage";
        public static string LeaveReasonsPopup => "LeaveReasonsPopupPage";
        public static string LeaveEpisodeWarningsPopup => "LeaveEpisodeWarningsPopupPage";
        public static string ConfirmRemoveEpisodePopup => "ConfirmRemoveEpisodePopupPage";
        /// <summary>
        /// Notification popups: options, a single notification, and a failed navigation from a
        /// notification. They are three keys.
        /// </summary>
        public static string NotificationsOptionsPopup => "NotificationsOptionsPopupPage";
        public static string NotificationPopup => "NotificationPopupPage";
        public static string NotificationNavigationFailedPopup => "NotificationNavigationFailedPopupPage";
        public static string OrganizationPopup => "OrganizationPopupPage";
        /// <summary>
        /// Disconnecting a trust uses this key. Its success popup, DisconnectTrustSuccessPopup, is
        /// further down.
        /// </summary>
        public static string DisconnectTrustPopup => "DisconnectTrustPopupPage";
        /// <summary>
        /// The call-out screens and popups continue after the cloud staff keys with AddNewCallOut,
        /// EditCallOut and DeleteCallOut.
        /// </summary>
        public static string CallOuts => "CallOutsPage";
        public static string OnCallDutyDetails => "OnCallDutyDetailsPage";
        public static string ImagesViewer => "ImagesViewerPage";
        public static string CallOutReasonsPopup => "CallOutReasonsPopupPage";
        public static string CallOutRatesPopup => "CallOutRatesPopupPage";
        public static string AddCallOutSuccessPopup => "AddCallOutSuccessPopupPage";
        public static string ConfirmRemoveCallOutTimePopup => "ConfirmRemoveCallOutTimePopupPage";
        public static string DisconnectTrustSuccessPopup => "DisconnectTrustSuccessPopupPage";
        public static string EditCallOutConfirmationPopup => "EditCallOutConfirmationPopupPage";
        public static string AvailableBankDuties => "AvailableBankDutiesPage";
        public static string AvailableBankDutiesFilter => "AvailableBankDutiesFilterPage";
        public static string BankDutyFilterOptionPickerPopup => "BankDutyFilterOptionPickerPopupPage";
        /// <summary>
        /// From here several values use "PopUp" with a capital U, kept in the value as "PopUpPage".
        /// Copy the casing exactly.
        /// </summary>
        public static string BookDutyOverviewPopUp => "BookDutyOverviewPopUpPage";
        public static string BookBankDutySuccessPopUp => "BookBankDutySuccessPopUpPage";
        public static string BookDutyFailedPopUp => "BookDutyFailedPopUpPage";
        public static string BankBlockDutyDetails => "BankBlockDutyDetailsPage";
        public static string ConfirmBookBlockPopup => "ConfirmBookBlockPopupPage";
        public static string BookBlockSuccessPopup => "BookBlockSuccessPopupPage";
        public static string BookBlockFailedPopup => "BookBlockFailedPopupPage";
        public static string ExpressInterestSuccessPopUp => "ExpressInterestSuccessPopUpPage";
        public static string ExpressInterestFailedPopUp => "ExpressInterestFailedPopUpPage";
        public static string CancelDutyPopUp => "CancelDutyPopUpPage";
        public static string CancelDutyReasonsPopUp => "CancelDutyReasonsPopUpPage";
        public static string CancelDutyOverviewPopUp => "CancelDutyOverviewPopUpPage";
        public static string BookFilledBankDutyPopUp => "BookFilledBankDutyPopUpPage";
        public static string RemoveExpressInterestSuccessPopUp => "RemoveExpressInterestSuccessPopUpPage";
        /// <summary>
        /// The property name says "PopUp", but the value says "Popup". Match on
        /// "RosterLocationDetailsPopupPage".
        /// </summary>
        public static string RosterLocationDetailsPopUp => "RosterLocationDetailsPopupPage";
        public static string ValidationErrorPopup => "ValidationErrorPopupPage";
        public static string RemoveExpressInterestFailedPopUp => "RemoveExpressInterestFailedPopUpPage";
        public static string RecordAvailability => "RecordAvailabilityPage";
        public static string AvailabilityTypesPopup => "AvailabilityTypesPopupPage";
        /// <summary>
        /// The name uses "PopUp", while the value uses "Popup". The next line follows the same
        /// split.
        /// </summary>
        public static string AddAvailabilitySuccessPopUp => "AddAvailabilitySuccessPopupPage";
        public static string AddAvailabilityFailedPopUp => "AddAvailabilityFailedPopupPage";
        public static string DeleteAvailabilityPopup => "DeleteAvailabilityPopupPage";
        /// <summary>
        /// The timesheet popups are separate from the Timesheets screen further down.
        /// </summary>
        public static string AddTimesheetDutyPopup => "AddTimesheetDutyPopupPage";
        public static string AddTimesheetFailedPopup => "AddTimesheetFailedPopupPage";
        public static string AddTimesheetSuccessPopup => "AddTimesheetSuccessPopupPage";
        /// <summary>
        /// The language picker key uses the usual "PopupPage" ending.
        /// </summary>
        public static string LanguagesPopup => "LanguagesPopupPage";
        /// <summary>
        /// Also the second segment of CloudStaffRoute.
        /// </summary>
        public static string CloudStaffOptIn => "CloudStaffOptInPage";
        /// <summary>
        /// The cloud staff keys share a "CloudStaff" stem. This opt-in popup differs from
        /// CloudStaffOptIn, the screen used in CloudStaffRoute.
        /// </summary>
        public static string CloudStaffOptInPopup => "CloudStaffOptInPopupPage";
        /// <summary>
        /// The value is plural, "Organisations", while the property name is singular.
        /// </summary>
        public static string CloudStaffClusterOrganisation => "CloudStaffClusterOrganisationsPage";
        public static string CloudStaffOptInMessage => "CloudStaffOptInMessagePage";
        public static string CloudStaffTermsAndConditions => "CloudStaffTermsAndConditionsPage";
        public static string SuccessfullyJoinedCloudStaff => "SuccessfullyJoinedCloudStaffPage";
        public static string CloudStaffOptOutPopup => "CloudStaffOptOutPopupPage";
        public static string CloudStaffPreferencesPopup => "CloudStaffPreferencesPopupPage";
        /// <summary>
        /// There are two clock-in keys: a popup here and a screen two lines down. They differ only
        /// by "Popup".
        /// </summary>
        public static string ClockInOutPopup => "ClockInOutPopupPage";
        public static string ClockInOutSuccessPopup => "ClockInOutSuccessPopupPage";
        public static string ClockInOut => "ClockInOutPage";
        public static string GettingTherePopup => "GettingTherePopupPage";
        public static string ActionCancelConfirmationPopup => "ActionCancelConfirmationPopupPage";
        public static string SelectOtherLeavePopup => "SelectOtherLeavePopupPage";
        public static string Timesheets => "TimesheetsPage";
        /// <summary>
        /// The swap summary and SwapRequests, at the end, are separate screens.
        /// </summary>
        public static string SwapsSummary => "SwapsSummaryPage";
        public static string SelectUnitStatusPopup => "SelectUnitStatusPopupPage";
        /// <summary>
        /// The unit preference filter screen is separate from SelectUnitStatusPopup on the line
        /// above.
        /// </summary>
        public static string UnitPreferencesFilter => "UnitPreferencesFilterPage";
        public static string AvailableBankDutiesInfo => "AvailableBankDutiesInfoPage";
        /// <summary>
        /// The values in this group do not follow the property names or the usual suffix. Copy them
        /// exactly when referring to these screens.
        /// </summary>
        public static string PayPeriodConfirmation => "PersonPayPeriodConfirmationPage";
        /// <summary>
        /// This popup value ends in "Popup" with no "Page". The year key on the next line does the
        /// same.
        /// </summary>
        public static string PayPeriodConfirmationChooseMonthForHistoricalData => "SelectMonthForHistoricalPayPeriodConfirmationsPopup";
        public static string PayPeriodConfirmationChooseYearForHistoricalData => "SelectYearForHistoricalPayPeriodConfrimationsPopup";
        /// <summary>
        /// The filter screen key returns to the usual "Page" ending.
        /// </summary>
        public static string PayPeriodConfirmationHistoricalTabFilter => "PayPeriodConfirmationHistoricalTabFilterPage";
        public static string CallOutTypesPopup => "CallOutTypesPopupPage";
        public static string AddNewCallOut => "AddNewCallOutPage";
        public static string EditCallOut => "EditCallOutPage";
        /// <summary>
        /// The name has no "Popup", but the value is "DeleteCallOutPopupPage". This is the popup
        /// counterpart to AddNewCallOut and EditCallOut.
        /// </summary>
        public static string DeleteCallOut => "DeleteCallOutPopupPage";
        /// <summary>
        /// Last key in the class. New keys can go in any region, since the grouping has no effect
        /// on values.
        /// </summary>
        public static string SwapRequests => "SwapRequestsPage";

        #endregion
    }
}
