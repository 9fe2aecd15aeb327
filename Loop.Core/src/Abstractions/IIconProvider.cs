namespace Loop.Core.Abstractions
{
    /// <summary>
    /// Supplies the string the screens use for each icon, so every screen uses the same value for a
    /// given icon.
    /// </summary>
    public interface IIconProvider
    {
        /// <summary>
        /// Left arrow icon.
        /// </summary>
        string ArrowLeft { get; }

        /// <summary>
        /// Right arrow icon.
        /// </summary>
        string ArrowRight { get; }

        /// <summary>
        /// Horizontal dots icon.
        /// </summary>
        string HorizontalDots { get; }

        /// <summary>
        /// Vertical dots icon.
        /// </summary>
        string VerticalDots { get; }

        /// <summary>
        /// Question mark icon.
        /// </summary>
        string QuestionMark { get; }

        /// <summary>
        /// Plus mark icon.
        /// </summary>
        string PlusMark { get; }

        /// <summary>
        /// Cross (→) icon.
        /// </summary>
        string Cross { get; }

        /// <summary>
        /// Search (magnifying glass) icon.
        /// </summary>
        string Search { get; }

        /// <summary>
        /// Select camera icon.
        /// </summary>
        string Camera { get; }

        /// <summary>
        /// Minus mark icon.
        /// </summary>
        string MinusMark { get; }

        /// <summary>
        /// Photo select icon.
        /// </summary>
        string SelectPhoto { get; }

        /// <summary>
        /// Selected mark icon.
        /// </summary>
        string SelectedMark { get; }

        /// <summary>
        /// Selected option icon.
        /// </summary>
        string SelectedOption { get; }

        /// <summary>
        /// Unselected mark (→) icon.
        /// </summary>
        string UnselectedMark { get; }

        /// <summary>
        /// Block mark for connection icon.
        /// </summary>
        string BlockConnection { get; }

        /// <summary>
        /// Plus mark icon to add to the equasion.
        /// </summary>
        string PlusAddMark { get; }

        /// <summary>
        /// Camera mark icon.
        /// </summary>
        string CameraMark { get; }

        /// <summary>
        /// Collapse mark (→).
        /// </summary>
        string CollapseMark { get; }

        /// <summary>
        /// Forward mark icon.
        /// </summary>
        string ForwardMark { get; }

        /// <summary>
        /// Backward mark icon.
        /// </summary>
        string BackwardMark { get; }

        /// <summary>
        /// Notebook list icon.
        /// </summary>
        string NotebookList { get; }

        /// <summary>
        /// Admin settings icon.
        /// </summary>
        string AdminSettings { get; }

        /// <summary>
        /// Policy docs icon.
        /// </summary>
        string PolicyDocs { get; }

        /// <summary>
        /// A question mark with a filled background.
        /// </summary>
        string QuestionMarkFilled { get; }

        /// <summary>
        /// A warning sign - (!) in a triangle.
        /// </summary>
        string ExclamationMark { get; }

        /// <summary>
        /// Settings.
        /// </summary>
        string Settings { get; }

        /// <summary>
        /// Human logout.
        /// </summary>
        string HumanLogout { get; }

        /// <summary>
        /// Icons for profile, connection and page screens.
        /// </summary>
        string TwoPeople { get; }

        string Pencil { get; }

        string MyPageSettings { get; }

        string CustomerTrust { get; }

        string ProfileVisibility { get; }

        string Languages { get; }

        string Like { get; }

        string Earth { get; }

        string Info { get; }

        string Contact { get; }

        string MobilePhone { get; }

        string AddUser { get; }

        string Call { get; }

        string Message { get; }

        string MessageText { get; }

        string ManageProfileDetails { get; }

        string Skills { get; }

        string Postings { get; }

        string WorkContracts { get; }

        string HRDetails { get; }

        string Documents { get; }

        string UnitPreferences { get; }

        string BlockPeople { get; }

        string UnblockPeople { get; }

        string Profile { get; }

        string Lock { get; }

        string Human { get; }

        string Shield { get; }

        string ViewProfile { get; }

        string Sort { get; }

        string Filter { get; }

        string ManageCalendar { get; }

        /// <summary>
        /// Icons for the insight counts.
        /// </summary>
        string InsightsPosts { get; }

        string InsightsComments { get; }

        string InsightsLikes { get; }

        string InsightsInteractions { get; }

        string InsightsFollowers { get; }

        string Clock { get; }

        string CallConnection { get; }

        string RemoveConnection { get; }

        string MessageConnection { get; }

        string PendingConnections { get; }

        string BlockedConnections { get; }

        string TrashRemove { get; }

        string Photo { get; }

        string MuteSettings { get; }

        string ViewInsights { get; }

        string LeaveGroup { get; }

        string Members { get; }

        string Gallery { get; }

        string Ignore { get; }

        /// <summary>
        /// Icons for duty and timesheet states. A new state here needs a value in every
        /// implementation.
        /// </summary>
        string TimeClockFilled { get; }

        string CircledStar { get; }

        string Star { get; }

        string PageFiles { get; }

        string User { get; }

        string TwoUsers { get; }

        string SortOption { get; }

        string SelectedSortOption { get; }

        string Notes { get; }

        string CollaborativeBank { get; }

        string Bank { get; }

        string Request { get; }

        string OnCall { get; }

        string ShiftUnavailable { get; }

        string AdjustedTime { get; }

        string InCharge { get; }

        string Supervised { get; }

        string Detached { get; }

        string ApprovalChange { get; }

        string Swapped { get; }

        string HasAllowance { get; }

        string BlockDuty { get; }

        string TimeSheetAdded { get; }

        string TimeSheetAddedModified { get; }

        string Finalised { get; }

        string HasOvertime { get; }

        string HasPayFlags { get; }

        string Submitted { get; }

        string Unlocked { get; }

        string Alternate { get; }

        string Acknowledged { get; }

        string RequestDenied { get; }

        string Expand { get; }

        string ExpandArrow { get; }

        string RequestApproved { get; }

        string RequestCancelled { get; }

        string RequestDeclined { get; }

        string RequestDuty { get; }

        string RequestDutyApproved { get; }

        string RequestDutyDeclined { get; }

        string TwoClockwiseRotatingArrows { get; }

        string CancelledDuty { get; }

        string Grade { get; }

        string Availability { get; }

        /// <summary>
        /// Icons for combined finalised and submitted states.
        /// </summary>
        string FullyFinalisedPartSubmitted { get; }

        string PartFinalisedPartSubmitted { get; }

        string PartFinalised { get; }

        string Location { get; }

        string Survey { get; }

        string RequestPending { get; }

        string DifferentPosting { get; }

        string OnCallDuty { get; }

        string CallOuts { get; }

        string Warning { get; }

        string WarningViolationMark { get; }

        string ExtendedTime { get; }

        string AvailableBankDuties { get; }

        string AgencyDuty { get; }

        string PreferedPerson { get; }

        string DeleteLoopAccount { get; }

        string RemoveAdminPrivileges { get; }

        string PriorityRequest { get; }

        string CommentsDisabled { get; }
    }
}
