/*
 * Holds one user's set of feature switches as settable AppFeature properties and derives menu and
 * opt-in decisions from them. BaseRosteringFeaturesAvailable is the shared gate: it requires
 * ServicesReferenceData and then ServicesAllocateSolveZo to be enabled, and IsRosterMenuAvailable,
 * IsLeaveMenuAvailable and CanOptIn each combine it with other switches. No result is cached, so
 * each helper reads the properties as they stand at the moment of the call, and the properties
 * must be assigned before a helper's answer means anything. EmptyAppFeatures builds a fresh
 * instance where every property holds its own new AppFeature.
 */
namespace Loop.Core.Features
{
    /// <summary>
    /// Per-user feature switches, one AppFeature per feature. Properties may be null unless the
    /// instance comes from EmptyAppFeatures, so the helper methods below use ?. and compare with
    /// true to treat null as disabled.
    /// </summary>
    public class AppFeatures
    {
        /// <summary>
        /// Each property name here matches a FeatureAccessModel flag, with a few exceptions:
        /// CalendarLinks is IcalendarLinks there, CanSwapSwaps is Swaps_CanSwap,
        /// EolWorkerCanCancelDuties is Flex_EOLWorkerCanCancelDuties, and the SolveZo and Services
        /// names carry underscores there. Some features here, such as the Loop_ and EOL_ vacant
        /// duty entries and ServicesReferenceData, have no flag in that model at all.
        /// </summary>
        public AppFeature ViewRoster { get; set; }
        /// <summary>
        /// Both menu helpers read this switch, but they weigh it differently. In
        /// IsLeaveMenuAvailable it counts only together with BaseRosteringFeaturesAvailable. In
        /// IsRosterMenuAvailable it stands alone as one of the || alternatives. For example, with
        /// AnnualLeave enabled and ServicesReferenceData disabled, the roster menu check returns
        /// true. The leave menu check returns false unless StudyDays or CanViewOtherLeave is
        /// enabled.
        /// </summary>
        public AppFeature AnnualLeave { get; set; }
        /// <summary>
        /// From here on, the only properties that methods of this class read are StudyDays,
        /// RequestDuty, VacantBankDuties, CanViewOtherLeave, ServicesAllocateSolveZo and
        /// ServicesReferenceData. Every other property is only stored here, and changing it alters
        /// no helper's result.
        /// </summary>
        public AppFeature HrDetails { get; set; }
        public AppFeature ContactsAndAddresses { get; set; }
        public AppFeature WorkContracts { get; set; }
        /// <summary>
        /// This is an unguarded alternative in both menu helpers, so enabling it alone makes both
        /// return true whatever the base rostering pair says. For example, with
        /// ServicesReferenceData null, RequestDuty and AnnualLeave disabled and StudyDays enabled,
        /// IsRosterMenuAvailable and IsLeaveMenuAvailable both return true.
        /// </summary>
        public AppFeature StudyDays { get; set; }
        /// <summary>
        /// Only IsRosterMenuAvailable reads this, and only inside the &amp;&amp; with
        /// BaseRosteringFeaturesAvailable. With RequestDuty enabled but ServicesAllocateSolveZo
        /// disabled it contributes nothing, and the roster menu then depends on AnnualLeave,
        /// StudyDays and CanViewOtherLeave alone.
        /// </summary>
        public AppFeature RequestDuty { get; set; }
        public AppFeature BankAvailability { get; set; }
        public AppFeature SubstantiveAvailability { get; set; }
        /// <summary>
        /// Apart from the base rostering pair, this is the only switch CanOptIn checks.
        /// VacantBankDutiesForSubstantiveWorker and EOL_VacantBankDuties play no part in it. With
        /// ServicesReferenceData, ServicesAllocateSolveZo and this switch all enabled, CanOptIn is
        /// true. Disable any one of the three, or leave it null, and it is false.
        /// </summary>
        public AppFeature VacantBankDuties { get; set; }
        public AppFeature VacantBankDutiesForSubstantiveWorker { get; set; }
        public AppFeature UnConfirmedBankDuties { get; set; }
        public AppFeature CanDirectBookBankDuty { get; set; }
        public AppFeature CanDirectBookBankDutyForSubstantiveWorker { get; set; }
        public AppFeature CanViewPostingDetails { get; set; }
        public AppFeature CanEditAndConfirmBankTimesheets { get; set; }
        public AppFeature CanViewBankTimesheets { get; set; }
        public AppFeature CanViewOtherAssignedStaff { get; set; }
        public AppFeature CanViewOtherStaffDuties { get; set; }
        public AppFeature HistoricalTimesheets { get; set; }
        public AppFeature ViewWebTimesheets { get; set; }
        /// <summary>
        /// This, Loop_PayPeriodConfirmation and EOL_CanConfirmPayPeriods are three independent
        /// properties. Nothing in this class links or derives one from another, so each has to be
        /// set and read on its own.
        /// </summary>
        public AppFeature PayPeriodConfirmation { get; set; }
        public AppFeature CanConfirmPayPeriodsFullyInTheFuture { get; set; }
        public AppFeature ViewAnnualLeaveInDays { get; set; }
        public AppFeature CanAssignNewDutyAssignment { get; set; }
        public AppFeature CanAssignNewNonEffectivePeriod { get; set; }
        public AppFeature CanEditDutyAssignment { get; set; }
        public AppFeature CanEditDutyAssignmentNotes { get; set; }
        public AppFeature CanRemoveDutyAssignment { get; set; }
        public AppFeature CanRemoveNonEffectivePeriod { get; set; }
        /// <summary>
        /// This is the last unguarded alternative in both menu helpers. Enabling it alone makes
        /// IsRosterMenuAvailable and IsLeaveMenuAvailable true even when
        /// BaseRosteringFeaturesAvailable returns false.
        /// </summary>
        public AppFeature CanViewOtherLeave { get; set; }
        public AppFeature CanViewHoursBalances { get; set; }
        public AppFeature CanViewRestStart { get; set; }
        public AppFeature CalendarLinks { get; set; }
        public AppFeature CanViewAboutPage { get; set; }
        public AppFeature CanViewImpactedActivities { get; set; }
        public AppFeature CanCreateImpactedActivities { get; set; }
        public AppFeature StandbyDutyViewSameAsHealthRoster { get; set; }
        public AppFeature CanViewPersonPhoneEmailDetails { get; set; }
        public AppFeature CanSeePersonPhoneNumbers { get; set; }
        public AppFeature CanSeePersonEmailAddress { get; set; }
        public AppFeature ViewSicknessAndOtherLeaveAsUnavailableInTeamRoster { get; set; }
        public AppFeature ViewDocuments { get; set; }
        public AppFeature ViewFullTeamRoster { get; set; }
        public AppFeature LocationRoster { get; set; }
        public AppFeature CanViewCancelledDuties { get; set; }
        public AppFeature CanViewDutiesWithInterestExpressed { get; set; }
        public AppFeature CanExpressInterestInCasualDuty { get; set; }
        public AppFeature CanExpressInterestInAgencyDuty { get; set; }
        public AppFeature CanViewBlockRequests { get; set; }
        public AppFeature CanDirectBookBlockAgencyDuty { get; set; }
        public AppFeature CanDirectBookBlockBankDuty { get; set; }
        public AppFeature CanDirectBookAgencyDuty { get; set; }
        public AppFeature CanDirectBookAgencyDutyForSubstantiveWorker { get; set; }
        public AppFeature CallOuts { get; set; }
        public AppFeature CanExtendOnCallShifts { get; set; }
        public AppFeature CanEditRequestTimes { get; set; }
        public AppFeature ViewEntitlementNotes { get; set; }
        public AppFeature AlternativeLogoOnLogin { get; set; }
        public AppFeature CanViewCloudStaffDuties { get; set; }
        public AppFeature CanDirectBookCloudDuty { get; set; }
        public AppFeature CanDirectBookCloudDutyForSubstantiveWorker { get; set; }
        public AppFeature CanExpressInterestInCloudDuty { get; set; }
        public AppFeature CanDirectBookBlockCloudDuty { get; set; }
        public AppFeature ShowUnitSite { get; set; }
        public AppFeature ShowHoursPeriodBalance { get; set; }
        public AppFeature CanSwapSwaps { get; set; }
        public AppFeature CanViewTempStaffBookingStatus { get; set; }
        public AppFeature CanUploadDocuments { get; set; }
        public AppFeature CanOpenDocuments { get; set; }
        public AppFeature CanRemoveDocuments { get; set; }
        public AppFeature CanRecordAvailabilityInRequestDuty { get; set; }
        public AppFeature CanAccessToEOLMobile { get; set; }
        public AppFeature CanViewPhotos { get; set; }
        public AppFeature TimeclocksClockInAndOut { get; set; }
        public AppFeature TimeClocksSwipeAndGo { get; set; }
        public AppFeature CanViewPhotosOfEmployees { get; set; }
        public AppFeature CanViewSensitiveReasons { get; set; }
        public AppFeature CanViewNegotiatedRateOnFilledDuty { get; set; }
        public AppFeature CanViewNegotiatedRate { get; set; }
        public AppFeature CanSeePersonGender { get; set; }
        public AppFeature CanRequestOvertimePayInTimesheets { get; set; }
        public AppFeature ViewEarnedAccrualsBalances { get; set; }
        public AppFeature RequestEarnedAccrualsBalances { get; set; }
        public AppFeature PatternRoster { get; set; }
        public AppFeature CanFinaliseTempDutyWithAddedTimesheet { get; set; }
        public AppFeature CanFinaliseTempDutyWithoutAddedTimesheet { get; set; }
        public AppFeature CanUnlockFinalisedTempDuties { get; set; }
        public AppFeature CanViewFullLocationDetails { get; set; }
        public AppFeature CanEditOrConfirmAgencyTimesheet { get; set; }
        public AppFeature CanViewAgencyTimesheets { get; set; }
        public AppFeature CanCancelApprovedPersonNonEffectivePeriods { get; set; }
        public AppFeature CanRemovePersonalAndSharedPatternDuties { get; set; }
        public AppFeature CanViewDeniedDutyRequests { get; set; }
        public AppFeature BankUserCanViewUnitPreferences { get; set; }
        public AppFeature BankUserCanModifyUnitPreferences { get; set; }
        public AppFeature CanViewMyBank { get; set; }
        public AppFeature CanViewTrustPreferences { get; set; }
        public AppFeature CanManageTrustPreferences { get; set; }
        public AppFeature EolWorkerCanCancelDuties { get; set; }
        public AppFeature CanEditContactDetails { get; set; }
        public AppFeature WorkerCanAcknowledgeCancelledDuties { get; set; }
        public AppFeature CanViewCostOnFilledDuty { get; set; }
        /// <summary>
        /// Neither this nor SolveZoPremiumAdmin takes part in BaseRosteringFeaturesAvailable. Of
        /// the three neighbouring SolveZo switches, only ServicesAllocateSolveZo feeds the gate, so
        /// enabling the admin switches alone leaves every gated helper branch false.
        /// </summary>
        public AppFeature SolveZoCustomerAdmin { get; set; }
        /// <summary>
        /// This is the second half of the base rostering gate. It is read only after
        /// ServicesReferenceData has been found enabled, so its value is irrelevant whenever
        /// ServicesReferenceData is null or disabled.
        /// </summary>
        public AppFeature ServicesAllocateSolveZo { get; set; }
        public AppFeature SolveZoPremiumAdmin { get; set; }
        /// <summary>
        /// This is the first half of the base rostering gate and is checked before
        /// ServicesAllocateSolveZo. If it is null or disabled, the gated branch of each of the
        /// three helpers is false, and only the unguarded menu alternatives can still produce true.
        /// </summary>
        public AppFeature ServicesReferenceData { get; set; }
        /// <summary>
        /// These EOL vacant duty and interest switches are separate from VacantBankDuties,
        /// CanExpressInterestInAgencyDuty and CanExpressInterestInCasualDuty above. No helper here
        /// reads them, so enabling them does not change CanOptIn or either menu check.
        /// </summary>
        public AppFeature EOL_VacantAgencyDuties { get; set; }
        public AppFeature EOL_VacantBankDuties { get; set; }
        public AppFeature EOL_CanExpressInterestInAgencyDuty { get; set; }
        public AppFeature EOL_CanExpressInterestInCasualDuty { get; set; }
        public AppFeature Loop_CanCreateGroup { get; set; }
        public AppFeature Loop_CanCreatePage { get; set; }
        public AppFeature CanModifyTimesheetBreaks { get; set; }
        /// <summary>
        /// Services_CloudStaff is not part of the base rostering gate, and none of the cloud duty
        /// switches above are either. Enabling them leaves every helper's result unchanged.
        /// </summary>
        public AppFeature Services_CloudStaff { get; set; }
        public AppFeature EOL_CanViewAnnualLeaveCalendar { get; set; }
        public AppFeature EOL_CanEnterSicknessLeave { get; set; }
        public AppFeature Loop_OrganisationPageAdmin { get; set; }
        public AppFeature CanAssignOwnOvertime { get; set; }
        public AppFeature SubmitPriorityRequest { get; set; }
        public AppFeature ShowOtherPeoplesGrade { get; set; }
        public AppFeature Loop_CanEnterAllowancesInTimesheet { get; set; }
        public AppFeature Loop_PayPeriodConfirmation { get; set; }
        public AppFeature EOL_CanConfirmPayPeriods { get; set; }
        /// <summary>
        /// The initializer in EmptyAppFeatures lists the properties in this same order and ends
        /// with this one. The helpers tolerate a property left null, but any caller that reads
        /// IsEnabled on it without ?. throws NullReferenceException.
        /// </summary>
        public AppFeature Loop_SessionBalances { get; set; }

        /// <summary>
        /// True only when both ServicesReferenceData and ServicesAllocateSolveZo are present and
        /// enabled; a null feature counts as disabled.
        /// </summary>
        public bool BaseRosteringFeaturesAvailable()
        {
            // When ServicesReferenceData is null, the null-conditional yields null, and null ==
            // true is false, so a missing feature and a disabled one both skip to the final return
            // without throwing. The == true comparison also turns the result into a plain bool
            // that the if can test.
            if (ServicesReferenceData?.IsEnabled == true)
            {
                // This line is reached only when ServicesReferenceData is enabled, and
                // ServicesAllocateSolveZo gets the same null handling. For example, with reference
                // data enabled and ServicesAllocateSolveZo null, this returns false. With both
                // enabled, it returns true.
                return ServicesAllocateSolveZo?.IsEnabled == true;
            }

            // This covers both a null and a disabled ServicesReferenceData.
            // ServicesAllocateSolveZo is never read on this path, so its state cannot change the
            // result here.
            return false;
        }

        /// <summary>
        /// Operator precedence binds &amp;&amp; tighter than ||, so the base rostering check guards
        /// only RequestDuty; AnnualLeave, StudyDays or CanViewOtherLeave alone still open the menu.
        /// </summary>
        public bool IsRosterMenuAvailable() =>
            BaseRosteringFeaturesAvailable() && RequestDuty?.IsEnabled == true ||
            AnnualLeave?.IsEnabled == true || StudyDays?.IsEnabled == true || CanViewOtherLeave?.IsEnabled == true;

        /// <summary>
        /// As with the roster menu, &amp;&amp; binds first, so the base rostering check applies
        /// only to AnnualLeave; StudyDays or CanViewOtherLeave alone make this true.
        /// </summary>
        public bool IsLeaveMenuAvailable() =>
            BaseRosteringFeaturesAvailable() && AnnualLeave?.IsEnabled == true ||
            StudyDays?.IsEnabled == true || CanViewOtherLeave?.IsEnabled == true;

        /// <summary>
        /// Like its siblings this treats a null VacantBankDuties as disabled, so it does not rely on
        /// the instance having been built with that feature set, as EmptyAppFeatures does.
        /// </summary>
        public bool CanOptIn() =>
            BaseRosteringFeaturesAvailable() &&
            VacantBankDuties?.IsEnabled == true;

        /// <summary>
        /// Every property gets a fresh AppFeature so callers can read IsEnabled on any of them
        /// without null checks. A property added to the class must also be added here, or it stays
        /// null on this instance.
        /// </summary>
        public static AppFeatures EmptyAppFeatures()
        {
            // Each call builds a new instance, and each property gets its own AppFeature, so no
            // two properties share an object. A caller can therefore enable one switch on the
            // returned instance without touching any other switch or any instance from a later
            // call. Every helper's result here follows from whatever IsEnabled value AppFeature's
            // parameterless constructor produces.
            return new AppFeatures
            {
                ViewRoster = new AppFeature(),
                AnnualLeave = new AppFeature(),
                HrDetails = new AppFeature(),
                ContactsAndAddresses = new AppFeature(),
                WorkContracts = new AppFeature(),
                StudyDays = new AppFeature(),
                RequestDuty = new AppFeature(),
                BankAvailability = new AppFeature(),
                SubstantiveAvailability = new AppFeature(),
                VacantBankDuties = new AppFeature(),
                VacantBankDutiesForSubstantiveWorker = new AppFeature(),
                UnConfirmedBankDuties = new AppFeature(),
                CanDirectBookBankDuty = new AppFeature(),
                CanDirectBookBankDutyForSubstantiveWorker = new AppFeature(),
                CanViewPostingDetails = new AppFeature(),
                CanEditAndConfirmBankTimesheets = new AppFeature(),
                CanViewBankTimesheets = new AppFeature(),
                CanViewOtherAssignedStaff = new AppFeature(),
                CanViewOtherStaffDuties = new AppFeature(),
                HistoricalTimesheets = new AppFeature(),
                ViewWebTimesheets = new AppFeature(),
                PayPeriodConfirmation = new AppFeature(),
                CanConfirmPayPeriodsFullyInTheFuture = new AppFeature(),
                ViewAnnualLeaveInDays = new AppFeature(),
                CanAssignNewDutyAssignment = new AppFeature(),
                CanAssignNewNonEffectivePeriod = new AppFeature(),
                CanEditDutyAssignment = new AppFeature(),
                CanEditDutyAssignmentNotes = new AppFeature(),
                CanRemoveDutyAssignment = new AppFeature(),
                CanRemoveNonEffectivePeriod = new AppFeature(),
                CanViewOtherLeave = new AppFeature(),
                CanViewHoursBalances = new AppFeature(),
                CanViewRestStart = new AppFeature(),
                CalendarLinks = new AppFeature(),
                CanViewAboutPage = new AppFeature(),
                CanViewImpactedActivities = new AppFeature(),
                CanCreateImpactedActivities = new AppFeature(),
                StandbyDutyViewSameAsHealthRoster = new AppFeature(),
                CanViewPersonPhoneEmailDetails = new AppFeature(),
                CanSeePersonPhoneNumbers = new AppFeature(),
                CanSeePersonEmailAddress = new AppFeature(),
                ViewSicknessAndOtherLeaveAsUnavailableInTeamRoster = new AppFeature(),
                ViewDocuments = new AppFeature(),
                ViewFullTeamRoster = new AppFeature(),
                LocationRoster = new AppFeature(),
                CanViewCancelledDuties = new AppFeature(),
                CanViewDutiesWithInterestExpressed = new AppFeature(),
                CanExpressInterestInCasualDuty = new AppFeature(),
                CanExpressInterestInAgencyDuty = new AppFeature(),
                CanViewBlockRequests = new AppFeature(),
                CanDirectBookBlockAgencyDuty = new AppFeature(),
                CanDirectBookBlockBankDuty = new AppFeature(),
                CanDirectBookAgencyDuty = new AppFeature(),
                CanDirectBookAgencyDutyForSubstantiveWorker = new AppFeature(),
                CallOuts = new AppFeature(),
                CanExtendOnCallShifts = new AppFeature(),
                CanEditRequestTimes = new AppFeature(),
                ViewEntitlementNotes = new AppFeature(),
                AlternativeLogoOnLogin = new AppFeature(),
                CanViewCloudStaffDuties = new AppFeature(),
                CanDirectBookCloudDuty = new AppFeature(),
                CanDirectBookCloudDutyForSubstantiveWorker = new AppFeature(),
                CanExpressInterestInCloudDuty = new AppFeature(),
                CanDirectBookBlockCloudDuty = new AppFeature(),
                ShowUnitSite = new AppFeature(),
                ShowHoursPeriodBalance = new AppFeature(),
                CanSwapSwaps = new AppFeature(),
                CanViewTempStaffBookingStatus = new AppFeature(),
                CanUploadDocuments = new AppFeature(),
                CanOpenDocuments = new AppFeature(),
                CanRemoveDocuments = new AppFeature(),
                CanRecordAvailabilityInRequestDuty = new AppFeature(),
                CanAccessToEOLMobile = new AppFeature(),
                CanViewPhotos = new AppFeature(),
                TimeclocksClockInAndOut = new AppFeature(),
                TimeClocksSwipeAndGo = new AppFeature(),
                CanViewPhotosOfEmployees = new AppFeature(),
                CanViewSensitiveReasons = new AppFeature(),
                CanViewNegotiatedRateOnFilledDuty = new AppFeature(),
                CanViewNegotiatedRate = new AppFeature(),
                CanSeePersonGender = new AppFeature(),
                CanRequestOvertimePayInTimesheets = new AppFeature(),
                ViewEarnedAccrualsBalances = new AppFeature(),
                RequestEarnedAccrualsBalances = new AppFeature(),
                PatternRoster = new AppFeature(),
                CanFinaliseTempDutyWithAddedTimesheet = new AppFeature(),
                CanFinaliseTempDutyWithoutAddedTimesheet = new AppFeature(),
                CanUnlockFinalisedTempDuties = new AppFeature(),
                CanViewFullLocationDetails = new AppFeature(),
                CanEditOrConfirmAgencyTimesheet = new AppFeature(),
                CanViewAgencyTimesheets = new AppFeature(),
                CanCancelApprovedPersonNonEffectivePeriods = new AppFeature(),
                CanRemovePersonalAndSharedPatternDuties = new AppFeature(),
                CanViewDeniedDutyRequests = new AppFeature(),
                BankUserCanViewUnitPreferences = new AppFeature(),
                BankUserCanModifyUnitPreferences = new AppFeature(),
                CanViewMyBank = new AppFeature(),
                CanViewTrustPreferences = new AppFeature(),
                CanManageTrustPreferences = new AppFeature(),
                EolWorkerCanCancelDuties = new AppFeature(),
                CanEditContactDetails = new AppFeature(),
                WorkerCanAcknowledgeCancelledDuties = new AppFeature(),
                CanViewCostOnFilledDuty = new AppFeature(),
                SolveZoCustomerAdmin = new AppFeature(),
                ServicesAllocateSolveZo = new AppFeature(),
                SolveZoPremiumAdmin = new AppFeature(),
                ServicesReferenceData = new AppFeature(),
                EOL_VacantAgencyDuties = new AppFeature(),
                EOL_VacantBankDuties = new AppFeature(),
                EOL_CanExpressInterestInAgencyDuty = new AppFeature(),
                EOL_CanExpressInterestInCasualDuty = new AppFeature(),
                Loop_CanCreateGroup = new AppFeature(),
                Loop_CanCreatePage = new AppFeature(),
                CanModifyTimesheetBreaks = new AppFeature(),
                Services_CloudStaff = new AppFeature(),
                EOL_CanViewAnnualLeaveCalendar = new AppFeature(),
                EOL_CanEnterSicknessLeave = new AppFeature(),
                Loop_OrganisationPageAdmin = new AppFeature(),
                CanAssignOwnOvertime = new AppFeature(),
                SubmitPriorityRequest = new AppFeature(),
                ShowOtherPeoplesGrade = new AppFeature(),
                Loop_CanEnterAllowancesInTimesheet = new AppFeature(),
                Loop_PayPeriodConfirmation = new AppFeature(),
                EOL_CanConfirmPayPeriods = new AppFeature(),
                Loop_SessionBalances = new AppFeature()
            };
        }
    }
}
