/*
 * Holds one bool per feature permission as plain get/set properties, with no logic linking them.
 * Every flag starts false, so a feature stays off until some caller sets it to true. No setter
 * touches another property, so paired flags, such as a base right and its ForSubstantiveWorker
 * variant, must each be set on their own.
 */
using System.Linq;

namespace Loop.Core.Features
{
    public class FeatureAccessModel
    {
        /// <summary>
        /// This first block of roster, leave and personnel flags is, like every flag here, an
        /// auto-property with no validation.
        /// </summary>
        public bool ViewRoster { get; set; }
        public bool AnnualLeave { get; set; }
        public bool HrDetails { get; set; }
        public bool ContactsAndAddresses { get; set; }
        public bool WorkContracts { get; set; }
        public bool StudyDays { get; set; }
        public bool RequestDuty { get; set; }
        public bool BankAvailability { get; set; }
        public bool SubstantiveAvailability { get; set; }
        public bool VacantBankDuties { get; set; }
        /// <summary>
        /// This ForSubstantiveWorker variant is a separate flag: setting it true leaves
        /// VacantBankDuties false, since nothing copies values between them.
        /// </summary>
        public bool VacantBankDutiesForSubstantiveWorker { get; set; }
        public bool UnConfirmedBankDuties { get; set; }
        /// <summary>
        /// Direct booking of bank duties is split the same way, into a general flag and a
        /// ForSubstantiveWorker flag.
        /// </summary>
        public bool CanDirectBookBankDuty { get; set; }
        public bool CanDirectBookBankDutyForSubstantiveWorker { get; set; }
        public bool CanViewPostingDetails { get; set; }
        /// <summary>
        /// Edit-and-confirm and view rights for bank timesheets are separate, so a model can hold
        /// edit true and view false.
        /// </summary>
        public bool CanEditAndConfirmBankTimesheets { get; set; }
        public bool CanViewBankTimesheets { get; set; }
        public bool CanViewOtherAssignedStaff { get; set; }
        public bool CanViewOtherStaffDuties { get; set; }
        public bool HistoricalTimesheets { get; set; }
        public bool ViewWebTimesheets { get; set; }
        
        /// <summary>
        /// CanConfirmPayPeriodsFullyInTheFuture stays false unless it is set, whatever
        /// PayPeriodConfirmation holds.
        /// </summary>
        public bool PayPeriodConfirmation { get; set; }
        public bool CanConfirmPayPeriodsFullyInTheFuture { get; set; }
        public bool ViewAnnualLeaveInDays { get; set; }
        /// <summary>
        /// Assign, edit and remove rights for duty assignments and non-effective periods each have
        /// their own flag, so any mix of them can be represented.
        /// </summary>
        public bool CanAssignNewDutyAssignment { get; set; }
        public bool CanAssignNewNonEffectivePeriod { get; set; }
        public bool CanEditDutyAssignment { get; set; }
        public bool CanEditDutyAssignmentNotes { get; set; }
        public bool CanRemoveDutyAssignment { get; set; }
        public bool CanRemoveNonEffectivePeriod { get; set; }
        public bool CanViewOtherLeave { get; set; }
        public bool CanViewHoursBalances { get; set; }
        public bool CanViewRestStart { get; set; }
        public bool IcalendarLinks { get; set; }
        public bool CanViewAboutPage { get; set; }
        public bool CanViewImpactedActivities { get; set; }
        public bool CanCreateImpactedActivities { get; set; }
        public bool StandbyDutyViewSameAsHealthRoster { get; set; }
        /// <summary>
        /// Nothing ties the phone and email flags to the broader contact-details flag above them.
        /// </summary>
        public bool CanViewPersonPhoneEmailDetails { get; set; }
        public bool CanSeePersonPhoneNumbers { get; set; }
        public bool CanSeePersonEmailAddress { get; set; }
        public bool ViewSicknessAndOtherLeaveAsUnavailableInTeamRoster { get; set; }
        public bool ViewDocuments { get; set; }
        public bool ViewFullTeamRoster { get; set; }
        public bool LocationRoster { get; set; }
        public bool CanViewCancelledDuties { get; set; }
        public bool CanViewDutiesWithInterestExpressed { get; set; }
        public bool CanExpressInterestInCasualDuty { get; set; }
        public bool CanExpressInterestInAgencyDuty { get; set; }
        public bool CanViewBlockRequests { get; set; }
        /// <summary>
        /// The block and single direct-booking flags exist per duty source (bank, agency, cloud),
        /// and none is derived from another.
        /// </summary>
        public bool CanDirectBookBlockAgencyDuty { get; set; }
        public bool CanDirectBookBlockBankDuty { get; set; }
        public bool CanDirectBookAgencyDuty { get; set; }
        public bool CanDirectBookAgencyDutyForSubstantiveWorker { get; set; }
        public bool CallOuts { get; set; }
        public bool CanExtendOnCallShifts { get; set; }
        public bool CanEditRequestTimes { get; set; }
        public bool ViewEntitlementNotes { get; set; }
        public bool AlternativeLogoOnLogin { get; set; }
        public bool CanViewCloudStaffDuties { get; set; }
        public bool CanDirectBookCloudDuty { get; set; }
        /// <summary>
        /// Case-sensitive lookups by property name need the lower-case b in this name exactly as
        /// written.
        /// </summary>
        public bool CanDirectbookCloudDutyForSubstantiveWorker { get; set; }
        public bool CanExpressInterestInCloudDuty { get; set; }
        public bool CanDirectBookBlockCloudDuty { get; set; }
        public bool ShowUnitSite { get; set; }
        public bool ShowHoursPeriodBalance { get; set; }
        public bool Swaps_CanSwap { get; set; }
        public bool EOLMobile_CanViewTempStaffBookingStatus { get; set; }
        /// <summary>
        /// Upload, open and remove rights for documents are independent of ViewDocuments and of
        /// each other.
        /// </summary>
        public bool CanUploadDocuments { get; set; }
        public bool CanOpenDocuments { get; set; }
        public bool CanRemoveDocuments { get; set; }
        public bool CanRecordAvailabilityInRequestDuty { get; set; }
        public bool CanAccessToEOLMobile { get; set; }
        /// <summary>
        /// CanViewPhotos and CanViewPhotosOfEmployees further down are two distinct properties, and
        /// each defaults to false.
        /// </summary>
        public bool CanViewPhotos { get; set; }
        
        /// <summary>
        /// Allows the user to clock in and out from a timeclock.
        /// </summary>
        public bool TimeclocksClockInAndOut { get; set; }
        
        /// <summary>
        /// Allows the user to clock in by swiping their card or clock out by holding it on a timeclock.
        /// </summary>
        public bool TimeclocksSwipeAndGo { get; set; }
        public bool CanViewPhotosOfEmployees { get; set; }
        public bool CanViewSensitiveReasons { get; set; }
        /// <summary>
        /// Negotiated-rate visibility has a filled-duty flag and a general flag, and the two are
        /// set independently.
        /// </summary>
        public bool CanViewNegotiatedRateOnFilledDuty { get; set; }
        public bool CanViewNegotiatedRate { get; set; }
        public bool CanSeePersonGender { get; set; }
        public bool CanRequestOvertimePayInTimesheets { get; set; }
        /// <summary>
        /// Viewing and requesting earned accruals balances are separate rights.
        /// </summary>
        public bool ViewEarnedAccrualsBalances { get; set; }
        public bool RequestEarnedAccrualsBalances { get; set; }
        public bool PatternRoster { get; set; }
        /// <summary>
        /// The two finalise flags cover finalising with and without an added timesheet, so code
        /// checking one should not assume the other.
        /// </summary>
        public bool CanFinaliseTempDutyWithAddedTimesheet { get; set; }
        public bool CanFinaliseTempDutyWithoutAddedTimesheet { get; set; }
        public bool CanUnlockFinalisedTempDuties { get; set; }
        public bool CanViewFullLocationDetails { get; set; }
        /// <summary>
        /// Agency timesheet edit/confirm and view rights are separate, just like the bank timesheet
        /// pair.
        /// </summary>
        public bool CanEditOrConfirmAgencyTimesheet { get; set; }
        public bool CanViewAgencyTimesheets { get; set; }
        public bool CanCancelApprovedPersonNonEffectivePeriods { get; set; }
        public bool CanRemovePersonalAndSharedPatternDuties { get; set; }
        public bool CanViewDeniedDutyRequests { get; set; }
        /// <summary>
        /// View and modify rights for unit preferences, and view and manage rights for trust
        /// preferences, are each separate bools.
        /// </summary>
        public bool BankUserCanViewUnitPreferences { get; set; }
        public bool BankUserCanModifyUnitPreferences { get; set; }
        public bool CanViewMyBank { get; set; }
        public bool CanViewTrustPreferences { get; set; }
        public bool CanManageTrustPreferences { get; set; }
        public bool Flex_EOLWorkerCanCancelDuties { get; set; }
        public bool CanEditContactDetails { get; set; }
        public bool WorkerCanAcknowledgeCancelledDuties { get; set; }
        public bool CanViewCostOnFilledDuty { get; set; }
        /// <summary>
        /// The SolveZo_ and Services_ names differ in case and underscores from the AppFeatures
        /// properties they pair with.
        /// </summary>
        public bool SolveZo_CustomerAdmin { get; set; }
        public bool Services_AllocateSolveZo { get; set; }
        public bool SolveZo_PremiumAdmin { get; set; }
        public bool CanModifyTimesheetBreaks { get; set; }
        /// <summary>
        /// The last flags follow the same pattern: plain bools that stay false until assigned.
        /// </summary>
        public bool Services_CloudStaff { get; set; }
        public bool EOL_CanViewAnnualLeaveCalendar { get; set; }
        public bool EOL_CanEnterSicknessLeave { get; set; }
    }
}
