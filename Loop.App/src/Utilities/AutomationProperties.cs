/*
 * Holds a flat set of UI label strings, each a public static field read by name from elsewhere in
 * the app. The fields are plain static strings, not const or readonly, so any code can reassign
 * one and every later reader sees the new value. Most values are spaced words and a few are
 * run-together names. Several end in a colon and space so that a value appended after them reads
 * cleanly. No two fields here hold the same string.
 */
using System;

namespace Loop.App.Utilities
{
    /// <summary>
    /// The class has no members but these strings and no logic, so each value is set when the type
    /// is first used and lasts for the life of the process.
    /// </summary>
    public static class AutomationProperties
    {
        /// <summary>
        /// What counts is the stored text, not the field name: renaming a field leaves its string
        /// as it is, and changing a string changes it for every reader at once.
        /// </summary>
        public static string SearchControl = "Search Control Bar";
        public static string AddGroupMembersPageSelectedGroupMembersCollection = "Selected Group Members Collection";
        public static string PagesPageSuggestedPagesButton = "Suggested Pages";
        public static string PagesPageCreateNewPageButton = "Create New Page";
        public static string RosterSettingsButton = "Roster Settings";
        public static string ControllerSettingsButton = "Controller Settings";
        public static string ShowTeamsFilterControl = "Show Teams Filter";
        public static string TeamFiltersControl = "Team Filters";
        /// <summary>
        /// Ends in a colon and space so a value can follow directly; joined as DutyId + "42" +
        /// Start + "09:00" it reads "DutyId: 42 Start: 09:00".
        /// </summary>
        public static string DutyId = "DutyId: ";
        /// <summary>
        /// Starts with a space so it can be appended straight after a preceding value without
        /// running into it, as in the DutyId example above.
        /// </summary>
        public static string Start = " Start: ";

        public static string DisconnectTrustPopupCancel = "Disconnect Trust Cancel";
        public static string DisconnectTrustPopupConfirm = "Disconnect Trust Confirm";

        public static string DisconnectHealthcareProvider = "Disconnect Healthcare Provider";
        public static string ChangeLoginToProvider = "Change Login To Provider";
        public static string OrganisationAdditionalOptions = "Organisation Additional Options";

        public static string CallOutsControl = "Call Outs";

        /// <summary>
        /// Unlike most values in this class, these four have no spaces and equal their own field
        /// names.
        /// </summary>
        public static string MenuLeaveControl = "MenuLeaveControl";
        public static string MenuRequestDutyControl = "MenuRequestDutyControl";
        public static string MenuAvailableBankDuties = "MenuAvailableBankDuties";
        public static string MenuRecordAvailabilityControl = "MenuRecordAvailabilityControl";

        /// <summary>
        /// Ends in a colon and space like DutyId, so a bool appended after it reads, for example,
        /// "IsRead: True".
        /// </summary>
        public static string IsRead = "IsRead: ";

        public static string AddTimesheetBtn = "Add Timesheet Button";
        public static string ModifyTimesheetBtn = "Modify Timesheet Button";

        public static string TimesheetStart = "Timesheet Start";
        public static string TimesheetEnd = "Timesheet End";
        public static string TimesheetRest = "Timesheet Rest";

        public static string TimesheetSave = "Timesheet Save";
        public static string TimesheetCancel = "Timesheet Cancel";

        public static string TimesheetFailedClose = "Timesheet Failed Close";
        public static string TimesheetSuccessClose = "Timesheet Success Close";

        public static string UserName = "User Name";
        public static string IsSelected = "Is Selected";
        public static string Remove = "Remove";

        public static string SelectedAdminsContainer = "Selected Admins Container";

        public static string CloseButton = "Close Button";

        public static string ShowTeamsByUnit = "Show Teams By Unit";

        public static string MessageTextBox = "Message Text Box";

        public static string EditCallOutTime = "Edit Call-Out Time";
        public static string RefuseRequest = "Refuse Request";
        public static string AcceptRequest = "Accept Request";

        /// <summary>
        /// Button labels in this group differ from the bare action words elsewhere, so "Apply
        /// Button" here and "Apply" below are two different strings.
        /// </summary>
        public static string PlusButton = "Plus Button";
        public static string BackButton = "Back Button";
        public static string CancelButton = "Cancel Button";
        public static string ApplyButton = "Apply Button";

        public static string FiltersEnabled = "Filters Enabled";
        public static string DateRangeSwitch = "Date Range Switch";
        public static string DateRange = "Date Range";
        public static string TimeRangeSwitch = "Time Range Switch";
        public static string TimeRange = "Time Range";
        public static string ShiftTime = "Shift Time";
        public static string UnitEntry = "Unit Entry";
        public static string SiteEntry = "Site Entry";
        /// <summary>
        /// Day names are stored as the plain English weekday words, with no suffix to set them
        /// apart from other text.
        /// </summary>
        public static string Monday = "Monday";
        public static string Tuesday = "Tuesday";
        public static string Wednesday = "Wednesday";
        public static string Thursday = "Thursday";
        public static string Friday = "Friday";
        public static string Saturday = "Saturday";
        public static string Sunday = "Sunday";
        public static string DutiesWithInterestExpressed = "Duties With Interest Expressed";
        public static string PreferredPerson = "Preferred Person";
        public static string ShiftGrade = "Shift Grade";
        public static string GradeType = "Grade Type";
        public static string BlockDuties = "Block Duties";
        public static string ClearFilters = "Clear Filters";
        /// <summary>
        /// Like DutyId this ends in a colon and space, so an id appended after it reads, for
        /// example, "Block Duty Id: 7".
        /// </summary>
        public static string BlockDutyId = "Block Duty Id: ";

        public static string Apply = "Apply";

        public static string LeaveEpisodesSection = "Leave Episodes Section";

        public static string LearnMoreButton = "Learn More Button";
        public static string CloudStaffPreferencesButton = "Cloud Staff Preferences Button";
        public static string OptOutButtonMoreMenu = "Opt-Out Button More Menu";
        public static string SaveChangesButton = "Save Changes Button";
        public static string OptOutButton = "Opt-Out Button";
        /// <summary>
        /// Written as one word, "CloudStaff", here but as "Cloud Staff" in the preferences button
        /// value above, so the two differ in spacing.
        /// </summary>
        public static string CloudStaffButton = "CloudStaff Button";
        public static string NoThanksButton = "No Thanks Button";
        public static string ContinueOptInButton = "Continue Opt-In Button";
        public static string AcceptTermsAndConditions = "Accept Terms And Conditions";
        public static string AcceptPrivacyPolicy = "Accept Privacy Policy";
        public static string AgreeButton = "Agree Button";
        public static string GotItButton = "Got It Button";
        public static string GoBackButton = "Go Back Button";
        public static string FilterButton = "Filter Button";
        public static string SearchButton = "Search Button";
        public static string NewChat = "New Chat";

        /// <summary>
        /// Each value in this group ends in "Switch", which keeps it apart from labels that share
        /// the same leading words.
        /// </summary>
        public static string ShowBookedDutiesAndUnAvailabilitiesSwitch = "Show Booked Duties And UnAvailabilities Switch";
        public static string ShowAvailabilitiesExcludingBankSwitch = "Show Availabilities Excluding Bank Switch";
        public static string ShowCancelledDutiesSwitch = "Show Cancelled Duties Switch";
        public static string ShowStaffLeavePercentageSwitch = "Show Staff Leave Percentage Switch";
        public static string ShowDeclinedDutyRequestsSwitch = "Show Declined Duty Requests Switch";
        public static string ShowWeekNumbersSwitch = "Show Week Numbers Switch";
        public static string ShowAvailableBankDutiesSwitch = "Show Available Bank Duties Switch";
        public static string ShowActivityNameSwitch = "Show Activity Name Switch";

        public static string CalendarsButton = "Calendars Button";
        public static string CloseCalendarsButton = "Close Calendars Button";
        public static string AddExternalCalendarButton = "Add External Calendar Button";
        public static string ShareCalendarButton = "Share Calendar Button";
        public static string EditExternalCalendarButton = "Edit External Calendar Button";
        public static string CancelAddExternalCalendarButton = "Cancel Add External Calendar Button";
        public static string ConfirmAddExternalCalendarButton = "Confirm Add External Calendar Button";
        public static string ConfirmEditExternalCalendarButton = "Confirm Edit External Calendar Button";
        public static string RemoveExternalCalendarButton = "Remove External Calendar Button";
        public static string OpenExternalCalendarColors = "Open External Calendar Colors";
        public static string SelectExternalCalendarColor = "Select External Calendar Color";
        public static string CloseExternalCalendarColorsButton = "Close External Calendar Colors Button";

        public static string NextButton = "Next Button";
        /// <summary>
        /// These two values are run-together names with no spaces, matching their field names,
        /// unlike the spaced values around them.
        /// </summary>
        public static string SelectMonthFromPicker = "SelectMonthFromPicker";
        public static string SelectYearFromPicker = "SelectYearFromPicker";

        /// <summary>
        /// The stored text, "Next Steps Change Button", holds more words than the field name, so a
        /// search by the field name alone will not match the value.
        /// </summary>
        public static string ChangeButton = "Next Steps Change Button";
        public static string InstructionTextBox = "Instruction Text Box";
        public static string ChooseWeek = "Choose Week";
    }
}
