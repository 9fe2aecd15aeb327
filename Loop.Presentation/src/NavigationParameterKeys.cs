/*
 * Supplies the string keys under which screens put values into navigation parameters and read them
 * back, for example when the delete account popup goes back with its verdict. Each key is a static
 * read-only property, so callers read it like any other property while its value is fixed when the
 * code is compiled.
 */
namespace Loop.Presentation
{
    /// <summary>
    /// Keys of the parameters the presentation screens pass to each other when they navigate.
    /// Each value is the key's own name, as in the app's keys, so a key both sides use reads the
    /// same string.
    /// </summary>
    public static class NavigationParameterKeys
    {
        /// <summary>
        /// nameof does not run the getter it sits in, so there is no recursion. It is replaced at
        /// compile time by the plain name, here "Allowance", and every read returns that same
        /// string. Renaming a property therefore changes its key, and any screen that matches the
        /// old text by literal stops finding the value.
        /// </summary>
        public static string Allowance => nameof(Allowance);
        public static string AllowanceModel => nameof(AllowanceModel);
        public static string AllowanceRate => nameof(AllowanceRate);
        public static string AllowanceRates => nameof(AllowanceRates);
        public static string AllowanceReason => nameof(AllowanceReason);
        /// <summary>
        /// AllowanceReasons reads the same text as NavigationRoutes.AllowanceReasons, yet one names
        /// a parameter and the other a route. Changing either one leaves the other as it is.
        /// </summary>
        public static string AllowanceReasons => nameof(AllowanceReasons);
        /// <summary>
        /// Allowances differs from Allowance only by the trailing s, so a value stored under one is
        /// not found under the other.
        /// </summary>
        public static string Allowances => nameof(Allowances);
        public static string AreAllowanceReasonsVisible => nameof(AreAllowanceReasonsVisible);
        public static string AssignedDuty => nameof(AssignedDuty);
        public static string AssignmentUnit => nameof(AssignmentUnit);
        public static string AvailableShift => nameof(AvailableShift);
        public static string Baskets => nameof(Baskets);
        /// <summary>
        /// DeleteAccountPopupNavigator.NavigateBack stores its canDelete flag under this key. The
        /// reason it sends beside the flag goes under the literal "Message", which has no property
        /// here.
        /// </summary>
        public static string CanDeleteAccount => nameof(CanDeleteAccount);
        public static string ClearNavigationStack => nameof(ClearNavigationStack);
        public static string Confirmed => nameof(Confirmed);
        public static string Contracts => nameof(Contracts);
        public static string CreateMessageThreadForRecipient => nameof(CreateMessageThreadForRecipient);
        public static string Date => nameof(Date);
        public static string EditAllowance => nameof(EditAllowance);
        public static string EditOvertime => nameof(EditOvertime);
        public static string EndDate => nameof(EndDate);
        public static string FilterDate => nameof(FilterDate);
        public static string FilterOptions => nameof(FilterOptions);
        public static string GroupedDutyModel => nameof(GroupedDutyModel);
        public static string HasSwapWarnings => nameof(HasSwapWarnings);
        public static string IsAgreed => nameof(IsAgreed);
        public static string IsAllowance => nameof(IsAllowance);
        public static string IsAllowanceEditableAndRemovable => nameof(IsAllowanceEditableAndRemovable);
        public static string IsNavigatedFromHistoricalTab => nameof(IsNavigatedFromHistoricalTab);
        public static string IsNavigatedFromRequestDuty => nameof(IsNavigatedFromRequestDuty);
        public static string IsOvertime => nameof(IsOvertime);
        public static string IsOvertimeEditableAndRemovable => nameof(IsOvertimeEditableAndRemovable);
        public static string IsSwapCandidate => nameof(IsSwapCandidate);
        public static string LoadedSwapDutyAssignments => nameof(LoadedSwapDutyAssignments);
        /// <summary>
        /// Messages ends in s, so it is a different key from the literal "Message" used when the
        /// delete account popup goes back.
        /// </summary>
        public static string Messages => nameof(Messages);
        /// <summary>
        /// nameof here resolves to this property, not to the NonEffectiveForPerson model type,
        /// though both give the same text.
        /// </summary>
        public static string NonEffectiveForPerson => nameof(NonEffectiveForPerson);
        public static string NormPeriodBalancesContract => nameof(NormPeriodBalancesContract);
        public static string Overtime => nameof(Overtime);
        public static string OvertimeModel => nameof(OvertimeModel);
        public static string OvertimeRate => nameof(OvertimeRate);
        public static string OvertimeRates => nameof(OvertimeRates);
        public static string OvertimeReason => nameof(OvertimeReason);
        public static string OvertimeReasons => nameof(OvertimeReasons);
        public static string Overtimes => nameof(Overtimes);
        public static string PayPeriodConfirmationHistoricalTabSettings => nameof(PayPeriodConfirmationHistoricalTabSettings);
        public static string PayPeriodConfirmationsHistoricalMonths => nameof(PayPeriodConfirmationsHistoricalMonths);
        public static string PayPeriodConfirmationsHistoricalYears => nameof(PayPeriodConfirmationsHistoricalYears);
        public static string PayPeriodConfirmationsSelectedHistoricalMonth => nameof(PayPeriodConfirmationsSelectedHistoricalMonth);
        public static string PayPeriodConfirmationsSelectedHistoricalYear => nameof(PayPeriodConfirmationsSelectedHistoricalYear);
        public static string PersonName => nameof(PersonName);
        /// <summary>
        /// The value keeps the property's casing, so this key ends in "ID" while SelectedPostingId
        /// and UserProfileId end in "Id".
        /// </summary>
        public static string PersonPayPeriodConfirmationID => nameof(PersonPayPeriodConfirmationID);
        public static string PersonalRosterFilterSettings => nameof(PersonalRosterFilterSettings);
        public static string PreviousUnit => nameof(PreviousUnit);
        public static string SelectedCustomer => nameof(SelectedCustomer);
        public static string SelectedDate => nameof(SelectedDate);
        public static string SelectedDuty => nameof(SelectedDuty);
        public static string SelectedFilterType => nameof(SelectedFilterType);
        /// <summary>
        /// Keys are listed in ordinal order, where capitals sort before lower-case letters, which
        /// is why SelectedFilterType comes before SelectedFilters.
        /// </summary>
        public static string SelectedFilters => nameof(SelectedFilters);
        public static string SelectedKeyValue => nameof(SelectedKeyValue);
        public static string SelectedPosting => nameof(SelectedPosting);
        public static string SelectedPostingId => nameof(SelectedPostingId);
        public static string SelectedPostingTitle => nameof(SelectedPostingTitle);
        public static string SelectedPostingWeek => nameof(SelectedPostingWeek);
        public static string SelectedSwapBasket => nameof(SelectedSwapBasket);
        public static string SessionBalances => nameof(SessionBalances);
        public static string ShouldNavigateBack => nameof(ShouldNavigateBack);
        public static string ShouldRefresh => nameof(ShouldRefresh);
        public static string StartDate => nameof(StartDate);
        public static string SwapBasketDetails => nameof(SwapBasketDetails);
        public static string SwapBasketId => nameof(SwapBasketId);
        public static string SwapCandidateId => nameof(SwapCandidateId);
        public static string SwapNote => nameof(SwapNote);
        public static string SwapRequestAction => nameof(SwapRequestAction);
        public static string SwapRequestTab => nameof(SwapRequestTab);
        public static string SwapStatus => nameof(SwapStatus);
        public static string Title => nameof(Title);
        public static string UnavailabilityReason => nameof(UnavailabilityReason);
        public static string UserProfileId => nameof(UserProfileId);
        public static string WorkContractName => nameof(WorkContractName);
        /// <summary>
        /// WorkContractsByPosting and Contracts are separate keys, so a screen that sends one fills
        /// nothing under the other.
        /// </summary>
        public static string WorkContractsByPosting => nameof(WorkContractsByPosting);
    }
}
