/*
 * Supplies the string keys used to name navigation parameters, as read-only static properties on
 * one static class. Most properties return nameof of themselves, so the value is exactly the
 * identifier: TimelineId yields "TimelineId". Seven string properties instead return a
 * hand-written literal that differs from their own name, and those values stay the same even if
 * the property is renamed. No getter reads or writes any state, and each returns the same string
 * on every call, so the class needs no setup and its members can be read in any order. Sender and
 * receiver only match when both use the same string.
 */
namespace Loop.App.Utilities
{
    /// <summary>
    /// The class is static, so it cannot be instantiated and every key is read through the class
    /// name. The keys are properties rather than const fields, so they are not compile-time
    /// constants. That means they cannot be used as constant case labels in a switch or as
    /// attribute arguments. Compare them with == or use them as lookup keys instead.
    /// </summary>
    public static class NavigationParameterKeys
    {
        /// <summary>
        /// nameof(Id) is resolved by the compiler to the literal "Id", and every nameof-based line
        /// below follows the same pattern. Renaming one of these properties with a refactoring tool
        /// also changes the key string. Any code that spells the old key as a literal, such as
        /// "Id", would then stop matching. Using the property on both the sending and the receiving
        /// side keeps them in step.
        /// </summary>
        public static string Id => nameof(Id);
        public static string TimelineId => nameof(TimelineId);
        public static string TimelineType => nameof(TimelineType);
        public static string Notification => nameof(Notification);
        public static string MarkAllAsRead => nameof(MarkAllAsRead);
        public static string Items => nameof(Items);
        /// <summary>
        /// Returns "HealthRosterSettings". This is a separate key from
        /// PersonalRosterFilterSettings, BankDutyFilterSettings and UnitPreferenceFilterSettings
        /// further down. Each settings object travels under its own name, so none of them can be
        /// read back through another's key.
        /// </summary>
        public static string HealthRosterSettings => nameof(HealthRosterSettings);
        public static string CommandResult => nameof(CommandResult);
        public static string IsNewSession => nameof(IsNewSession);
        public static string ErrorMessage => nameof(ErrorMessage);
        public static string AuthenticationAction => nameof(AuthenticationAction);
        public static string Unauthorized => nameof(Unauthorized);
        public static string NeedsRefresh => nameof(NeedsRefresh);
        public static string TrustChanged => nameof(TrustChanged);
        public static string NeedsRefreshAfterBlockingUser => nameof(NeedsRefreshAfterBlockingUser);
        public static string NextPageToNavigateTo => nameof(NextPageToNavigateTo);
        public static string Page => nameof(Page);
        public static string Email => nameof(Email);
        public static string Customer => nameof(Customer);
        public static string SearchConnectionType => nameof(SearchConnectionType);
        public static string PhotosGallery => nameof(PhotosGallery);
        public static string GalleryRoute => nameof(GalleryRoute);
        public static string CapturePhoto => nameof(CapturePhoto);
        public static string Image => nameof(Image);
        public static string ImageSource => nameof(ImageSource);
        /// <summary>
        /// Returns the literal "GroupChatRecipients", not "ChatRecipients". A receiver that looks
        /// up nameof(ChatRecipients) or the text "ChatRecipients" gets no match. Read the value
        /// through this property or through the exact literal. Because the value is hand-written,
        /// renaming the property leaves the key string unchanged.
        /// </summary>
        public static string ChatRecipients => "GroupChatRecipients";
        public static string GroupChatName => nameof(GroupChatName);
        public static string ThreadId => nameof(ThreadId);
        public static string ChatMessage => nameof(ChatMessage);
        public static string CreateMessageThreadForRecipient => nameof(CreateMessageThreadForRecipient);
        public static string IsGroupChat => nameof(IsGroupChat);
        public static string IsSurveyChat => nameof(IsSurveyChat);
        public static string RefreshRoster => nameof(RefreshRoster);
        public static string RefreshTimeline => nameof(RefreshTimeline);
        public static string SelectedTrusts => nameof(SelectedTrusts);
        public static string RefreshMyPages => nameof(RefreshMyPages);
        public static string RefreshMyGroups => nameof(RefreshMyGroups);
        public static string SelectedPageId => nameof(SelectedPageId);
        public static string RefreshNewsfeed => nameof(RefreshNewsfeed);
        public static string SelectedAdmins => nameof(SelectedAdmins);
        public static string CurrentAdmins => nameof(CurrentAdmins);
        public static string PostId => nameof(PostId);
        public static string TimelinePostUpdater => nameof(TimelinePostUpdater);
        public static string CommentedPost => nameof(CommentedPost);
        public static string LikesPostType => nameof(LikesPostType);
        public static string SelectedGroupId => nameof(SelectedGroupId);
        public static string CommentsPostType => nameof(CommentsPostType);
        public static string CommentsFocusTextField => nameof(CommentsFocusTextField);
        public static string RefreshMessages => nameof(RefreshMessages);
        public static string IsNewChat => nameof(IsNewChat);
        public static string LoadTopCommentsFirst => nameof(LoadTopCommentsFirst);
        public static string UserProfileId => nameof(UserProfileId);
        public static string CurrentProfileModel => nameof(CurrentProfileModel);
        public static string UserProfileMode => nameof(UserProfileMode);
        public static string MyProfileId => nameof(MyProfileId);
        public static string Profile => nameof(Profile);
        public static string EditField => nameof(EditField);
        public static string ProfileId => nameof(ProfileId);
        public static string MaximumCountOfPhotos => nameof(MaximumCountOfPhotos);
        public static string SelectedGroupUsers => nameof(SelectedGroupUsers);
        public static string GroupUsersSearchType => nameof(GroupUsersSearchType);
        public static string AddAdminsForExistingPage => nameof(AddAdminsForExistingPage);
        public static string IsAdminOrModerator => nameof(IsAdminOrModerator);
        public static string IsPremiumAdmin => nameof(IsPremiumAdmin);
        public static string IsOrganisationPageAdmin => nameof(IsOrganisationPageAdmin);
        public static string IsModerator => nameof(IsModerator);
        public static string IsMember => nameof(IsMember);
        public static string CustomerId => nameof(CustomerId);
        public static string PageName => nameof(PageName);
        public static string EditName => nameof(EditName);
        public static string TimelineOwnerId => nameof(TimelineOwnerId);
        public static string AdminsThread => nameof(AdminsThread);
        public static string ShowPageImages => nameof(ShowPageImages);
        public static string SelectTrustCreateType => nameof(SelectTrustCreateType);
        public static string RequiresConfirmationOnBack => nameof(RequiresConfirmationOnBack);
        public static string GroupViewingMode => nameof(GroupViewingMode);
        public static string PostCommentsViewingMode => nameof(PostCommentsViewingMode);
        public static string RefreshProfile => nameof(RefreshProfile);
        public static string GroupName => nameof(GroupName);
        public static string PersonalRosterFilterSettings => nameof(PersonalRosterFilterSettings);
        public static string ModeratorName => nameof(ModeratorName);
        /// <summary>
        /// Returns "ParametersToNextNavigations", with a plural ending. Any literal copy of this
        /// key must keep the final "s", because string equality with == is ordinal and a one-letter
        /// difference means no match.
        /// </summary>
        public static string ParametersToNextNavigations => nameof(ParametersToNextNavigations);
        public static string TrustId => nameof(TrustId);
        public static string Group => nameof(Group);
        public static string BackToRoot => nameof(BackToRoot);
        public static string IsCreateGroup => nameof(IsCreateGroup);
        public static string CanReportPost => nameof(CanReportPost);
        public static string CanRemovePost => nameof(CanRemovePost);
        public static string CanReportComment => nameof(CanReportComment);
        public static string CanRemoveComment => nameof(CanRemoveComment);
        public static string Title => nameof(Title);
        public static string UserAdminInfo => nameof(UserAdminInfo);
        public static string TextToCopy => nameof(TextToCopy);
        /// <summary>
        /// Message and Messages produce "Message" and "Messages", which differ only by the trailing
        /// "s". Both keys exist side by side, so a lookup with the wrong one finds nothing rather
        /// than failing loudly. The same singular and plural split recurs for LeaveEntitlement,
        /// LeavePosting, LeaveReason and BankDutyFilterSetting.
        /// </summary>
        public static string Message => nameof(Message);
        public static string Messages => nameof(Messages);
        public static string Confirmed => nameof(Confirmed);
        public static string ItemId => nameof(ItemId);
        public static string Connection => nameof(Connection);
        public static string AcceptConnectionRequest => nameof(AcceptConnectionRequest);
        public static string RejectConnectionRequest => nameof(RejectConnectionRequest);
        public static string SendConnectionRequest => nameof(SendConnectionRequest);
        public static string UnblockConnection => nameof(UnblockConnection);
        public static string BlockConnection => nameof(BlockConnection);
        public static string RemoveConnection => nameof(RemoveConnection);
        public static string SelectedImages => nameof(SelectedImages);
        public static string ImagesCollection => nameof(ImagesCollection);
        public static string LeaveGroup => nameof(LeaveGroup);
        /// <summary>
        /// Returns "ReportType". ReportTypeKey further down returns "ReportTypeKey", so the two are
        /// independent keys even though one name contains the other.
        /// </summary>
        public static string ReportType => nameof(ReportType);
        public static string ReportId => nameof(ReportId);
        public static string BlockPerson => nameof(BlockPerson);
        public static string UnblockPerson => nameof(UnblockPerson);
        public static string RemoveModerator => nameof(RemoveModerator);
        public static string RemoveController => nameof(RemoveController);
        public static string IsSuggestedGroup => nameof(IsSuggestedGroup);
        public static string SelectedPostCommentOption => nameof(SelectedPostCommentOption);
        public static string IsSingleSelection => nameof(IsSingleSelection);
        public static string FeedPost => nameof(FeedPost);
        public static string PostActionType => nameof(PostActionType);
        /// <summary>
        /// CalendarMonth, CalendarWeek and CalendarDay give three distinct strings, so each
        /// calendar granularity is addressed by its own key. They also differ from SelectedWeek,
        /// SelectedMonth, SelectedYear and SelectedDayDate below.
        /// </summary>
        public static string CalendarMonth => nameof(CalendarMonth);
        public static string CalendarWeek => nameof(CalendarWeek);
        public static string CalendarDay => nameof(CalendarDay);
        public static string SelectedDuty => nameof(SelectedDuty);
        public static string ShouldNavigateBack => nameof(ShouldNavigateBack);
        /// <summary>
        /// Returns the literal "RemoveAdmin", not "Remove". It is distinct from CanRemoveAdmin
        /// ("CanRemoveAdmin"), RemoveModerator and RemoveController. A check written against the
        /// text "Remove" would not match this key.
        /// </summary>
        public static string Remove => "RemoveAdmin";
        public static string IsAdmin => nameof(IsAdmin);
        public static string IsAuthor => nameof(IsAuthor);
        public static string Trusts => nameof(Trusts);
        public static string ViewableInfo => nameof(ViewableInfo);
        public static string ReportTypeKey => nameof(ReportTypeKey);
        public static string Logout => nameof(Logout);
        public static string Close => nameof(Close);
        public static string IsPrivate => nameof(IsPrivate);
        public static string SortOptions => nameof(SortOptions);
        public static string DutyModel => nameof(DutyModel);
        public static string UserProfile => nameof(UserProfile);
        /// <summary>
        /// GroupPost, RemoveGroupPost and RemovePagePost return their own names, so they are three
        /// separate keys. Text that starts with "Remove" does not share a value with the key it is
        /// named after.
        /// </summary>
        public static string GroupPost => nameof(GroupPost);
        public static string RemoveGroupPost => nameof(RemoveGroupPost);
        public static string RemovePagePost => nameof(RemovePagePost);
        public static string PageCanBeIgnored => nameof(PageCanBeIgnored);
        public static string NavigateToUserProfile => nameof(NavigateToUserProfile);
        public static string NavigateToTodayDuties => nameof(NavigateToTodayDuties);
        public static string NoAccessRosterType => nameof(NoAccessRosterType);
        public static string HasOnlyOneTrust => nameof(HasOnlyOneTrust);
        /// <summary>
        /// nameof here already yields a string ending in "Instance", namely
        /// "AuthenticationViewModelInstance". This matches the form of the hand-written roster
        /// view-model keys below.
        /// </summary>
        public static string AuthenticationViewModelInstance => nameof(AuthenticationViewModelInstance);
        public static string AccountAssociationType => nameof(AccountAssociationType);
        public static string AssociatedAccounts => nameof(AssociatedAccounts);
        public static string SurveyQuestion => nameof(SurveyQuestion);
        public static string SurveyId => nameof(SurveyId);
        public static string DutyWeeks => nameof(DutyWeeks);
        public static string SelectedWeek => nameof(SelectedWeek);
        public static string SelectedMonth => nameof(SelectedMonth);
        public static string SelectedYear => nameof(SelectedYear);
        /// <summary>
        /// LeaveEntitlement, LeaveEntitlements and LeaveEntitlementEpisode are three distinct
        /// strings. Code that passes one entitlement must read it back with the singular key, and a
        /// collection must use the plural key.
        /// </summary>
        public static string LeaveEntitlement => nameof(LeaveEntitlement);
        public static string LeaveEntitlements => nameof(LeaveEntitlements);
        public static string LeaveEntitlementEpisode => nameof(LeaveEntitlementEpisode);
        public static string LeaveType => nameof(LeaveType);
        public static string SelectedTeamRosterFilter => nameof(SelectedTeamRosterFilter);
        public static string SelectedCustomer => nameof(SelectedCustomer);
        /// <summary>
        /// Returns the literal "RosterViewModelInstance", which adds "Instance" to the property
        /// name. The two lines after it do the same, producing "RosterWeekViewModelInstance" and
        /// "TeamRosterFiltersViewModelInstance". Their values therefore do not follow from their
        /// names and do not change if the properties are renamed.
        /// </summary>
        public static string RosterViewModel => "RosterViewModelInstance";
        public static string RosterWeekViewModel => "RosterWeekViewModelInstance";
        public static string TeamRosterFiltersViewModel => "TeamRosterFiltersViewModelInstance";
        public static string LeavePostings => nameof(LeavePostings);
        public static string LeavePosting => nameof(LeavePosting);
        public static string LeaveReasons => nameof(LeaveReasons);
        public static string LeaveReason => nameof(LeaveReason);
        /// <summary>
        /// Unlike the three roster keys above, this uses nameof and yields plain
        /// "DutyOverviewViewModel" with no "Instance" suffix. LeaveLandingSectionViewModel behaves
        /// the same way. There is no single suffix rule across view-model keys, so check each key's
        /// actual value before reusing it.
        /// </summary>
        public static string DutyOverviewViewModel => nameof(DutyOverviewViewModel);
        public static string DatePeriod => nameof(DatePeriod);
        public static string RequestDutyRoster => nameof(RequestDutyRoster);
        public static string RequestDutyRosterPeriodInformation => nameof(RequestDutyRosterPeriodInformation);
        public static string RequestDutyWeekPeriod => nameof(RequestDutyWeekPeriod);
        public static string RequestDutySuccess => nameof(RequestDutySuccess);
        public static string DisconnectTrust => nameof(DisconnectTrust);
        public static string OnCallDuty => nameof(OnCallDuty);
        public static string ImagePosition => nameof(ImagePosition);
        public static string CallOutReasons => nameof(CallOutReasons);
        public static string CallOutRates => nameof(CallOutRates);
        public static string CallOutTime => nameof(CallOutTime);
        public static string SelectedCallOutRate => nameof(SelectedCallOutRate);
        public static string SelectedCallOutReason => nameof(SelectedCallOutReason);
        /// <summary>
        /// These eight keys, from MinimumStartDate through EndTime, each return their own name.
        /// Bounds and chosen values are passed under separate names, so a receiver reading
        /// StartDate never sees MinimumStartDate.
        /// </summary>
        public static string MinimumStartDate => nameof(MinimumStartDate);
        public static string MaximumStartDate => nameof(MaximumStartDate);
        public static string MinimumEndDate => nameof(MinimumEndDate);
        public static string MaximumEndDate => nameof(MaximumEndDate);
        public static string StartDate => nameof(StartDate);
        public static string EndDate => nameof(EndDate);
        public static string StartTime => nameof(StartTime);
        public static string EndTime => nameof(EndTime);
        public static string AffectedDuties => nameof(AffectedDuties);
        public static string AnnualEntitlementPeriods => nameof(AnnualEntitlementPeriods);
        public static string StudyEntitlementPeriods => nameof(StudyEntitlementPeriods);
        public static string OtherEntitlementPeriods => nameof(OtherEntitlementPeriods);
        public static string RequestLeaveInfo => nameof(RequestLeaveInfo);
        public static string LeaveLandingSectionViewModel => nameof(LeaveLandingSectionViewModel);
        public static string ConfirmExitRequestLeave => nameof(ConfirmExitRequestLeave);
        public static string RosterMonths => nameof(RosterMonths);
        public static string RosterYears => nameof(RosterYears);
        public static string SelectedDate => nameof(SelectedDate);
        public static string SelectedDayDate => nameof(SelectedDayDate);
        /// <summary>
        /// BankDutyFilterSettings and BankDutyFilterSetting differ only by the final "s". They are
        /// distinct keys and cannot stand in for each other.
        /// </summary>
        public static string BankDutyFilterSettings => nameof(BankDutyFilterSettings);
        public static string BankDutyFilterSetting => nameof(BankDutyFilterSetting);
        public static string BankDuty => nameof(BankDuty);
        public static string RemoveBankDuty => nameof(RemoveBankDuty);
        public static string SelectedCancelBookingReason => nameof(SelectedCancelBookingReason);
        public static string CancelBookingReasons => nameof(CancelBookingReasons);
        public static string RosterLocationDetails => nameof(RosterLocationDetails);
        public static string NavigationUrl => nameof(NavigationUrl);
        public static string Data => nameof(Data);
        public static string DirectBookBlockDuty => nameof(DirectBookBlockDuty);
        public static string AvailabilityTypes => nameof(AvailabilityTypes);
        public static string LanguageSwitched => nameof(LanguageSwitched);
        public static string RepeatForFollowingDays => nameof(RepeatForFollowingDays);
        public static string AvailabilityType => nameof(AvailabilityType);
        public static string ConfirmAddedAvailability => nameof(ConfirmAddedAvailability);
        public static string RecordedAvailability => nameof(RecordedAvailability);
        public static string ConfirmDeleteAvailability => nameof(ConfirmDeleteAvailability);
        public static string SectionName => nameof(SectionName);
        public static string ItemName => nameof(ItemName);
        public static string CloudStaffMenuOptIn => nameof(CloudStaffMenuOptIn);
        public static string CloudStaffMenuOptOut => nameof(CloudStaffMenuOptOut);
        public static string CloudStaffOrganisations => nameof(CloudStaffOrganisations);
        public static string EventTime => nameof(EventTime);
        public static string CanBookLocalCloudStaffDuties => nameof(CanBookLocalCloudStaffDuties);
        public static string CloudStaffAssignedDuty => nameof(CloudStaffAssignedDuty);
        public static string ActionType => nameof(ActionType);
        public static string DeletePage => nameof(DeletePage);
        public static string ActionTitle => nameof(ActionTitle);
        public static string ActionMessage => nameof(ActionMessage);
        public static string ActionName => nameof(ActionName);
        public static string IsPageCreatedByCurrentUser => nameof(IsPageCreatedByCurrentUser);
        public static string IsTrustPage => nameof(IsTrustPage);
        public static string IsDefaultPage => nameof(IsDefaultPage);
        public static string DeleteGroup => nameof(DeleteGroup);
        public static string IsGroupCreatedByCurrentUser => nameof(IsGroupCreatedByCurrentUser);
        public static object ChangePassword => nameof(ChangePassword);
        public static string CanDeleteAccount => nameof(CanDeleteAccount);
        public static string OtherLeaveType => nameof(OtherLeaveType);
        public static string IsRosterMenuAvailable => nameof(IsRosterMenuAvailable);
        public static string IsAnnualTabVisible => nameof(IsAnnualTabVisible);
        public static string IsStudyTabVisible => nameof(IsStudyTabVisible);
        public static string IsOtherTabVisible => nameof(IsOtherTabVisible);
        public static string IsParentingTabVisible => nameof(IsParentingTabVisible);
        public static string IsSicknessTabVisible => nameof(IsSicknessTabVisible);
        public static string CanRemoveAdmin => nameof(CanRemoveAdmin);
        public static string ParticipantsChanged => nameof(ParticipantsChanged);
        public static string AdminChanged => nameof(AdminChanged);
        public static string IsModeratorMode => nameof(IsModeratorMode);
        public static string IsAutomatedGroup => nameof(IsAutomatedGroup);
        public static string AreCommentsDisabled => nameof(AreCommentsDisabled);
        public static string CloudStaffOptInMessages => nameof(CloudStaffOptInMessages);
        public static string CloudStaffOptInMessageIndex => nameof(CloudStaffOptInMessageIndex);
        public static string PostBody => nameof(PostBody);
        public static string UnitStatuses => nameof(UnitStatuses);
        public static string SelectedUnitPreference => nameof(SelectedUnitPreference);
        public static string UnitPreferenceFilterSettings => nameof(UnitPreferenceFilterSettings);
        public static string AvailableBankDutiesInfo => nameof(AvailableBankDutiesInfo);
        /// <summary>
        /// Returns the literal "IsComingFromSameViewModel", so its value shares no wording with the
        /// property name after "Is". A receiver must use this property or that exact literal.
        /// Looking up "IsNavigatingFromSameViewModel" finds nothing.
        /// </summary>
        public static string IsNavigatingFromSameViewModel => "IsComingFromSameViewModel";
        public static string PostingId => nameof(PostingId);
        /// <summary>
        /// HistoricalTabFilterMonths and HistoricalTabFilterYears are separate from the
        /// PayPeriodConfirmations historical month and year keys that follow. The two historical
        /// filters are therefore stored under different strings and never overwrite each other.
        /// </summary>
        public static string HistoricalTabFilterMonths => nameof(HistoricalTabFilterMonths);
        public static string HistoricalTabFilterYears => nameof(HistoricalTabFilterYears);
        public static string PayPeriodConfirmationsHistoricalMonths => nameof(PayPeriodConfirmationsHistoricalMonths);
        public static string PayPeriodConfirmationsHistoricalYears => nameof(PayPeriodConfirmationsHistoricalYears);
        public static string PayPeriodConfirmationsSelectedHistoricalMonth => nameof(PayPeriodConfirmationsSelectedHistoricalMonth);
        public static string PayPeriodConfirmationsSelectedHistoricalYear => nameof(PayPeriodConfirmationsSelectedHistoricalYear);
        /// <summary>
        /// Returns "ApplyPPCFilterSettings", keeping the capital letters exactly as written.
        /// Equality with == is case-sensitive, so "ApplyPpcFilterSettings" would not match.
        /// </summary>
        public static string ApplyPPCFilterSettings => nameof(ApplyPPCFilterSettings);

        public static string PayPeriodConfirmationsHistoricalTabSettings => nameof(PayPeriodConfirmationsHistoricalTabSettings);
        public static string CanConnect => nameof(CanConnect);
        public static string Postings => nameof(Postings);
        public static string SelectedPosting => nameof(SelectedPosting);
        public static string IsAssignmentInFutureEnabled => nameof(IsAssignmentInFutureEnabled);
        public static string OwningUnit => nameof(OwningUnit);
        /// <summary>
        /// Returns the literal "PostingWithOwningUnitIDs", with singular "Posting". The property
        /// itself is named with plural "Postings". nameof(PostingsWithOwningUnitIDs) written
        /// elsewhere would therefore yield a different string and miss this key. Always read it
        /// through the property.
        /// </summary>
        public static string PostingsWithOwningUnitIDs => "PostingWithOwningUnitIDs";
        public static string SelectedCallOutType => nameof(SelectedCallOutType);
        public static string CallOutTypes => nameof(CallOutTypes);
        public static string SelectedPostingWeek => nameof(SelectedPostingWeek);
        public static string PostingWeeks => nameof(PostingWeeks);
        public static string CallOutsAsIndividualDutyAssignments => nameof(CallOutsAsIndividualDutyAssignments);
        /// <summary>
        /// CallOutDutyAssignmentID, SelectedCallOutTypeID and SelectedCallOutTypeName keep their
        /// exact casing, so the first two end in capital "ID". Id above ends in "Id". Because == is
        /// ordinal and case-sensitive, a key spelled with "Id" here would not match one spelled
        /// with "ID".
        /// </summary>
        public static string CallOutDutyAssignmentID => nameof(CallOutDutyAssignmentID);
        public static string SelectedCallOutTypeID => nameof(SelectedCallOutTypeID);
        public static string SelectedCallOutTypeName => nameof(SelectedCallOutTypeName);
        public static string IsPostingsDropdownVisible => nameof(IsPostingsDropdownVisible);
        /// <summary>
        /// Every string returned in this class is different from every other. The nameof values are
        /// unique because property names are, and none of the seven literals repeats another key's
        /// value. When adding a key, pick a value no other property returns. For example, a new
        /// nameof property called RemoveAdmin would return "RemoveAdmin", the same string as Remove
        /// above, and the two parameters would collide.
        /// </summary>
        public static string UnitChanged => nameof(UnitChanged);
    }
}
