/*
 * Holds string constants that views use as icon glyphs. All but two of them are escaped code
 * points from the Unicode Private Use Area, U+E000 to U+F8FF, which has no standard glyph. What
 * appears on screen therefore depends entirely on the icon font given to the displaying control,
 * and in any other font these values show as blanks or placeholder boxes. Blank lines group
 * related names. Many names hold the same code point, but each one is still an independent
 * constant and not a shared definition.
 */
namespace Loop.App.Styling
{
    /// <summary>
    /// These are const fields, so C# copies each value into every assembly that references it at
    /// compile time. After a code point is changed here, those assemblies must be rebuilt before
    /// they show the new value.
    /// </summary>
    public static class IconFont
    {
        public const string Comment = "\ue0bf";
        /// <summary>
        /// CheckMarkText and XMarkText hold ordinary Unicode symbols rather than private-use
        /// escapes. Unlike the rest of this class, they render in regular text fonts as well.
        /// </summary>
        public const string CheckMarkText = "✓";
        public const string XMarkText = "✘";
        public const string ArrowLeft = "\ue314";
        public const string ArrowRight = "\ue315";
        public const string HorizontalDots = "\ue5d3";
        public const string VerticalDots = "\ue5d4";
        public const string QuestionMark = "\uf020";
        public const string PlusMark = "\ue147";
        public const string Cross = "\ue5cd";
        public const string Search = "\uec56";
        public const string Camera = "\ue3b0";
        public const string MinusMark = "\ue15c";
        /// <summary>
        /// SelectPhoto and SelectedMark hold the same code point. Editing one leaves the other
        /// unchanged, so both must be changed if they are meant to stay alike.
        /// </summary>
        public const string SelectPhoto = "\ue86c";
        public const string SelectedMark = "\ue86c";
        public const string SelectedOption = "\ue837";
        public const string UnselectedMark = "\ue40c";
        public const string BlockConnection = "\ue14b";
        public const string PlusAddMark = "\ue145";
        public const string CameraMark = "\ue412";
        public const string CollapseMark = "\ue5cf";
        public const string ForwardMark = "\ue5cc";
        public const string BackwardMark = "\uec66";

        /// <summary>
        /// AdminSettings holds the same code point as Shield further down, and Settings holds the
        /// same one as MyPageSettings. Each pair is two separate constants that happen to be equal.
        /// </summary>
        public const string NotebookList = "\ue85d";
        public const string AdminSettings = "\ue32a";
        public const string PolicyDocs = "\ue0e0";
        public const string QuestionMarkFilled = "\ue887";
        public const string ExclamationMark = "\ue645";
        public const string Settings = "\ue8b8";
        public const string HumanLogout = "\ue566";

        public const string TwoPeople = "\ue7fb";
        public const string Pencil = "\ue150";
        public const string MyPageSettings = "\ue8b8";
        public const string CustomerTrust = "\ue7f1";
        public const string ProfileVisibility = "\ue62f";
        public const string Languages = "\ue894";

        /// <summary>
        /// Contact, Message, InsightsPosts and MessageStaff all hold one code point, and Like and
        /// InsightsLikes share another. To find every place a glyph is used, search for each of
        /// these names, not just one.
        /// </summary>
        public const string Like = "\ue8dc";
        public const string Earth = "\ue80b";
        public const string Info = "\ue88f";
        public const string Contact = "\ue0ca";
        public const string MobilePhone = "\ue325";
        public const string AddUser = "\ue7fe";
        public const string Call = "\ue0cd";
        public const string Message = "\ue0ca";
        public const string MessageText = "\ue24c";

        public const string ManageProfileDetails = "\ue853";
        public const string Skills = "\uf252";
        public const string Postings = "\uf247";
        public const string WorkContracts = "\uf0a4";
        public const string HRDetails = "\uf31e";
        public const string Documents = "\ue02f";
        public const string UnitPreferences = "\ue241";
        public const string BlockPeople = "\ue033";
        public const string UnblockPeople = "\ue898";
        public const string Profile = "\uf354";
        public const string Lock = "\uef21";
        public const string Human = "\ue7fd";
        public const string Shield = "\ue32a";
        public const string ViewProfile = "\ue0cf";

        public const string Sort = "\ue164";
        public const string Filter = "\ue152";

        public const string ManageCalendar = "\ue875";
        public const string InsightsPosts = "\ue0ca";
        public const string InsightsComments = "\ue8af";
        public const string InsightsLikes = "\ue8dc";
        public const string InsightsInteractions = "\ue913";
        public const string InsightsFollowers = "\ue7ef";

        /// <summary>
        /// TimeClockFilled holds the same code point as AdjustedTime, and CircledStar the same as
        /// InCharge. As elsewhere in this class, changing one of them leaves its twin as it was.
        /// </summary>
        public const string Clock = "\uf095";
        public const string CallConnection = "\uf101";
        public const string RemoveConnection = "\ue7ff";
        public const string MessageConnection = "\ue253";
        public const string PendingConnections = "\uf032";
        public const string BlockedConnections = "\uf033";
        public const string TrashRemove = "\ue872";
        public const string Photo = "\ue410";
        public const string MuteSettings = "\ue7f6";
        public const string ViewInsights = "\ue8f4";
        public const string LeaveGroup = "\ue7fc";
        public const string Members = "\uef0b";
        public const string Gallery = "\ue432";
        public const string Ignore = "\ue611";
        public const string TimeClockFilled = "\uec43";
        public const string CircledStar = "\ue8d0";
        public const string Star = "\uf200";
        public const string PageFiles = "\ue873";
        public const string User = "\uf045";
        public const string TwoUsers = "\ue8d3";
        public const string SortOption = "\ue0c3";
        public const string SelectedSortOption = "\ue5ca";
        public const string Notes = "\uec34";
        public const string CollaborativeBank = "\ue2bd";
        public const string Bank = "\uef20";
        public const string Request = "\uec50";
        public const string OnCall = "\uec48";
        public const string ShiftUnavailable = "\uf228";
        public const string AdjustedTime = "\uec43";
        public const string InCharge = "\ue8d0";
        public const string Supervised = "\uec39";
        public const string Detached = "\uf0ac";
        public const string ApprovalChange = "\uec73";
        public const string Swapped = "\uef08";
        public const string HasAllowance = "\uf294";
        public const string BlockDuty = "\uf305";
        public const string TimeSheetAdded = "\uf262";
        public const string TimeSheetAddedModified = "\uf263";
        public const string Finalised = "\uf325";
        public const string HasOvertime = "\uf290";
        public const string HasPayFlags = "\uf236";
        public const string Submitted = "\uf327";
        public const string Unlocked = "\uf202";
        public const string Alternate = "\uef35";

        /// <summary>
        /// Acknowledged equals RequestApproved, and RequestDenied equals RequestDeclined.
        /// RequestDuty and RequestDutyApproved are also equal, so those pairs look identical
        /// wherever only the icon is shown.
        /// </summary>
        public const string Acknowledged = "\uec32";
        public const string RequestDenied = "\uef16";
        public const string Expand = "\ue5c5";
        public const string ExpandArrow = "\ue316";

        public const string RequestApproved = "\uec32";
        public const string RequestCancelled = "\uf038";
        public const string RequestDeclined = "\uef16";
        public const string RequestDuty = "\ue87d";
        public const string RequestDutyApproved = "\ue87d";
        public const string RequestDutyDeclined = "\uf235";
        public const string TwoClockwiseRotatingArrows = "\ue028";
        public const string CancelledDuty = "\uf229";
        public const string Grade = "\uf285";
        public const string Availability = "\ue876";
        public const string FullyFinalisedPartSubmitted = "\uf329";
        public const string PartFinalisedPartSubmitted = "\uf340";
        public const string PartFinalised = "\uf328";
        public const string Location = "\uec31";
        public const string Survey = "\ue862";
        public const string Question = "\uf011";
        public const string ExpandQuestion = "\ue313";
        public const string Pen = "\ue254";
        public const string InfoFilled = "\ue88e";
        public const string Palm = "\uef0f";
        /// <summary>
        /// The uppercase hex digits in this escape denote the same code point as lowercase ones
        /// would, because C# reads Unicode escape digits case-insensitively.
        /// </summary>
        public const string LeaveEntitlement = "\uF03C";
        public const string Refresh = "\ue5d5";
        public const string RequestOther = "\ue615";
        public const string RecordAvailability = "\ue614";
        public const string RequestStudy = "\ue80c";
        public const string RequestPending = "\ue87e";
        public const string PrimaryDuty = "\uec38";
        public const string SupportDuty = "\uf309";
        public const string MessageStaff = "\ue0ca";
        public const string UsefulLinks = "\ue157";

        public const string DifferentPosting = "\uec45";
        /// <summary>
        /// UnAvailabilityForPerson repeats the code point of BlockConnection, and
        /// WarningViolationMark below repeats that of ExclamationMark.
        /// </summary>
        public const string UnAvailabilityForPerson = "\ue14b";
        public const string Unlink = "\uf2e5";
        public const string ChangeLogin = "\ue0da";
        public const string CallOuts = "\uef23";
        public const string RightNarrow = "\uec65";
        public const string OnCallDuty = "\uf103";
        public const string Warning = "\ue002";
        public const string WarningViolationMark = "\ue645";
        public const string ExtendedTime = "\uf019";

        public const string AvailableBankDuties = "\uf31a";
        public const string AgencyDuty = "\uf03f";

        public const string PreferedPerson = "\uf047";
        public const string CloudStaffPreferences = "\uf2cb";

        public const string OptOut = "\ue2c1";
        public const string RequiredHomeBankOfficeOptOut = "\uef10";
        public const string RegisterClockInOut = "\ue425";

        public const string GettingThere = "\ue52e";
        public const string AddressInaccurate = "\uf014";

        /// <summary>
        /// Password holds the same code point as ChangeLogin.
        /// </summary>
        public const string Password = "\ue0da";

        public const string DeleteLoopAccount = "\ue92b";
        public const string RemoveAdminPrivileges = "\uf0cd";

        public const string Calendars = "\ue24f";
        public const string Share = "\ue80d";
        public const string Holiday = "\uec4d";

        public const string PriorityRequest = "\uf348";
        public const string Contract = "\uf0a7";
        public const string PostingWorkContract = "\uf268";
        public const string CommentsDisabled = "\ue0c0 ";

        public const string PayPeriodConfirmation = "\uf22f";
        /// <summary>
        /// PayPeriodConfirmationCalendar holds the same code point as PendingConnections, so the
        /// two render alike.
        /// </summary>
        public const string PayPeriodConfirmationCalendar = "\uf032";

        public const string SessionBalancesIcon = "\uf280";
    }
}
