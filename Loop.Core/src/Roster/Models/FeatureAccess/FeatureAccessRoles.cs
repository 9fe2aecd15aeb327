namespace Loop.Core.Roster.Models.FeatureAccess
{
    /// <summary>
    /// Stores all of the feature access names, which are used to determine permissions for users
    /// </summary>
    public static class FeatureAccessRoles
    {
        /// <summary> View Roster Feature Access </summary>
        public const string ViewRoster = "EOL_ViewRoster";

        /// <summary> Manage Annual and Other Leave </summary>
        public const string AnnualLeave = "EOL_AnnualLeave";

        /// <summary> Manage HR details </summary>
        public const string HRDetails = "EOL_HRDetails";

        /// <summary> Manage Contacts and Addresses </summary>
        public const string ContactsAndAddresses = "EOL_ContactsAndAddresses";

        /// <summary> Manage Work Contracts </summary>
        public const string WorkContracts = "EOL_WorkContracts";

        /// <summary> Manage Study Days </summary>
        public const string StudyDays = "EOL_StudyDays";

        /// <summary> Request duty access </summary>
        public const string RequestDuty = "EOL_RequestDuty";

        /// <summary> Bank Availability access </summary>
        public const string BankAvailability = "EOL_BankAvailability";

        /// <summary> Substantive Availability access </summary>
        public const string SubstantiveAvailability = "EOL_SubstantiveAvailability";

        /// <summary> View Vacant Bank Duties access </summary>
        public const string VacantBankDuties = "EOL_VacantBankDuties";

        /// <summary> View Vacant Bank Duties for Substantive Worker </summary>
        public const string VacantBankDutiesForSubstantiveWorker = "EOL_VacantBankDutiesForSubstantiveWorker";

        /// <summary> View Unconfirmed Bank Duties access </summary>
        public const string UncomfirmedBankDuties = "EOL_UncomfirmedBankDuties";

        /// <summary> Direct book (permanent or temp) Bank Duties access </summary>
        public const string CanDirectBookBankDuty = "EOL_CanDirectBookBankDuty";

        /// <summary> Direct book (permanent or temp) Bank Duties for Substantive Worker access </summary>
        public const string CanDirectBookBankDutyForSubstantiveWorker = "EOL_CanDirectBookBankDutyForSubstantiveWorker";

        /// <summary> Can view posting details access </summary>
        public const string CanViewPostingDetails = "EOL_CanViewPostingDetails";

        /// <summary> Can edit and confirm Bank timesheets </summary>
        public const string CanEditAndConfirmBankTimesheets = "EOL_CanEditAndConfirmBankTimesheets";

        /// <summary> Can view Bank timesheets </summary>
        public const string CanViewBankTimesheets = "EOL_CanViewBankTimesheets";

        /// <summary> View Other Assigned Staff </summary>
        public const string CanViewOtherAssignedStaff = "EOL_CanViewOtherAssignedStaff";

        /// <summary> Can View Other Staff Duties access </summary>
        public const string CanViewOtherStaffDuties = "EOL_CanViewOtherStaffDuties";

        /// <summary> Historical Timesheets access </summary>
        public const string HistoricalTimesheets = "EOL_HistoricalTimesheets";

        /// <summary> View Web Timesheets access </summary>
        public const string ViewWebTimesheets = "EOL_ViewWebTimesheets";

        /// <summary> Pay Period confirmation access </summary>
        public const string PayPeriodConfirmation = "EOL_PayPeriodConfirmation";

        /// <summary> Can confirm pay periods fully in the future access </summary>
        public const string CanConfirmPayPeriodsFullyInTheFuture = "EOL_CanConfirmPayPeriodsFullyInTheFuture";

        /// <summary> View annual leave in days access </summary>
        public const string ViewAnnualLeaveInDays = "EOL_ViewAnnualLeaveInDays";

        /// <summary> Can assign new duty assignments access to the shared roster</summary>
        public const string CanAssignNewDutyAssignment = "EOL_CanAssignNewDutyAssignment";

        /// <summary> Can assign new non-effective periods access to the shared roster</summary>
        public const string CanAssignNewNonEffectivePeriod = "EOL_CanAssignNewNonEffectivePeriod";

        /// <summary> Can edit duty assignments access in the shared roster</summary>
        public const string CanEditDutyAssignment = "EOL_CanEditDutyAssignment";

        /// <summary> Can edit duty assignment notes access in the shared roster</summary>
        public const string CanEditDutyAssignmentNotes = "EOL_CanEditDutyAssignmentNotes";

        /// <summary> Can remove duty assignments access in the shared roster</summary>
        public const string CanRemoveDutyAssignment = "EOL_CanRemoveDutyAssignment";

        /// <summary> Can remove non-effective periods access in the shared roster</summary>
        public const string CanRemoveNonEffectivePeriod = "EOL_CanRemoveNonEffectivePeriod";

        /// <summary> Can View Other Staff non-effective periods access </summary>
        public const string CanViewOtherLeave = "EOL_CanViewOtherLeave";

        /// <summary> View Hours Balances access </summary>
        public const string CanViewHoursBalances = "EOL_CanViewHoursBalances";

        /// <summary> Can view the rest start time access </summary>
        public const string CanViewRestStart = "EOL_CanViewRestStart";

        /// <summary> iCalendar links feature access </summary>
        public const string IcalendarLinks = "EOL_IcalendarLinks";

        /// <summary> Can view the about page access </summary>
        public const string CanViewAboutPage = "EOL_CanViewAboutPage";

        /// <summary> Can view impacted activities access </summary>
        public const string CanViewImpactedActivities = "EOL_CanViewImpactedActivities";

        /// <summary> Can create impacted activities access </summary>
        public const string CanCreateImpactedActivities = "EOL_CanCreateImpactedActivities";

        /// <summary> Standby Duty View Same As Health Roster permission </summary>
        public const string StandbyDutyViewSameAsHealthRoster = "EOL_StandbyDutyViewSameAsHealthRoster";

        /// <summary> Person Details permission (phone no, email) </summary>
        public const string CanViewPersonPhoneEmailDetails = "EOL_CanViewPersonPhoneEmailDetails";

        /// <summary>Access to person phone numbers on the team roster</summary>
        public const string CanSeePersonPhoneNumbers = "EOLMobile_CanSeePersonPhoneNumbers";

        /// <summary>Access to person email addresses on the team roster</summary>
        public const string CanSeePersonEmailAddress = "EOLMobile_CanSeePersonEmailAddress";

        /// <summary>Access to unavailability reasons in yellow on the team roster</summary>
        public const string ViewSicknessAndOtherLeaveAsUnavailableInTeamRoster = "EOL_ViewSicknessAndOtherLeaveAsUnavailableInTeamRoster";

        /// <summary>Ability to view Documents screen</summary>
        public const string ViewDocuments = "EOL_ViewDocuments";

        /// <summary>Access to the full team roster for all employees</summary>
        public const string ViewFullTeamRoster = "EOL_ViewFullTeamRoster";

        /// <summary>Access the non timesheet roster</summary>
        public const string LocationRoster = "EOLMobile_LocationRoster";

        /// <summary>Access to see cancelled duties</summary>
        public const string CanViewCancelledDuties = "EOL_CanViewCancelledDuties";

        /// <summary>Access to view duties with interest expressed</summary>
        public const string CanViewDutiesWithInterestExpressed = "EOL_CanViewDutiesWithInterestExpressed";

        /// <summary> Express interest in casual duties access </summary>
        public const string CanExpressInterestInCasualDuty = "EOL_CanExpressInterestInCasualDuty";

        /// <summary> Express interest in agency duties access </summary>
        public const string CanExpressInterestInAgencyDuty = "EOL_CanExpressInterestInAgencyDuty";

        /// <summary> Can View Block Requests </summary>
        public const string CanViewBlockRequests = "EOL_CanViewBlockRequests";

        /// <summary> Can Direct Book Block Of Agency Duties request </summary>
        public const string CanDirectBookBlockAgencyDuty = "EOL_CanDirectBookBlockAgencyDuty";

        /// <summary> Can Direct Book Block Of Bank Duties request </summary>
        public const string CanDirectBookBlockBankDuty = "EOL_CanDirectBookBlockBankDuty";

        /// <summary> Can Direct Book Agency Duties request </summary>
        public const string CanDirectBookAgencyDuty = "EOL_CanDirectBookAgencyDuty";

        /// <summary> Can Direct Book Agency Duties for Substantive Worker request </summary>
        public const string CanDirectBookAgencyDutyForSubstantiveWorker = "EOL_CanDirectBookAgencyDutyForSubstantiveWorker";

        /// <summary> Feature Access to ability to book and extend on calls within the Call Outs area</summary>
        public const string CallOuts = "EOL_CallOuts";

        /// <summary> Ability to Extend OnCall Shifts</summary>
        public const string CanExtendOnCallShifts = "EOL_CanExtendOnCallShifts";

        /// <summary> Can Edit Request Times access </summary>
        public const string CanEditRequestTimes = "EOL_CanEditRequestTimes";

        /// <summary> View Entitlement Notes access </summary>
        public const string ViewEntitlementNotes = "EOL_ViewEntitlementNotes";

        /// <summary> Alternative logo on login page </summary>
        public const string AlternativeLogoOnLogin = "EOL_AlternativeLogoOnLogin";

        /// <summary> View Cloud Staff Duties </summary>
        public const string CanViewCloudStaffDuties = "EOL_CanViewCloudStaffDuties";

        /// <summary> Feature for made available that enables the ability to book cloud staff duties. This is based on offered shift type setting for organisation</summary>
        public const string CanDirectBookCloudDuty = "EOL_CanDirectBookCloudDuty";

        /// <summary>  Can Direct Bookcloud staff Duties for Substantive Worker </summary>
        public const string CanDirectbookCloudDutyForSubstantiveWorker = "EOL_CanDirectbookCloudDutyForSubstantiveWorker";

        /// <summary> Can Express Interest in Cloud Duty </summary>
        public const string CanExpressInterestInCloudDuty = "EOL_CanExpressInterestInCloudDuty";

        /// <summary> Can Block Direct Book Cloud Duty</summary>
        public const string CanDirectBookBlockCloudDuty = "EOL_CanDirectBookBlockCloudDuty";

        /// <summary> Show Unit Site on Roster Section Page </summary>
        public const string ShowUnitSite = "EOL_ShowUnitSite";

        ///<summary>Show hours period balance</summary>
        public const string ShowHoursPeriodBalance = "EOL_ShowHoursPeriodBalance";

        /// <summary>Access to swaps</summary>
        public const string Swaps_CanSwap = nameof(Swaps_CanSwap);

        /// <summary> View Temp Booking Request Status  feature access </summary>
        public const string EOLMobile_CanViewTempStaffBookingStatus = nameof(EOLMobile_CanViewTempStaffBookingStatus);

        /// <summary> Can Upload Documents access </summary>
        public const string CanUploadDocuments = "EOL_CanUploadDocuments";

        /// <summary> Can Open Documents access </summary>
        public const string CanOpenDocuments = "EOL_CanOpenDocuments";

        /// <summary> Can Remove Documents access </summary>
        public const string CanRemoveDocuments = "EOL_CanRemoveDocuments";

        /// <summary> Can Record Availability In Request Duty access </summary>
        public const string CanRecordAvailabilityInRequestDuty = "EOL_CanRecordAvailabilityInRequestDuty";

        /// <summary> Can Access to EOL Mobile </summary>
        public const string CanAccessToEOLMobile = "EOL_CanAccessToEOLMobile";

        /// <summary> Can view photos of employees </summary>
        public const string CanViewPhotos = "EOL_CanViewPhotos";

        ///<summary>
        /// Can view, edit, filter, sort, and remove Timeclock Timesheet entries via Clock In/Out.
        /// </summary>
        public const string TimeclocksClockInAndOut = "EOL_TimeclocksClockInAndOut";

        ///<summary>
        /// Can view swipe and go records awaiting review via Swipe and Go.
        /// </summary>
        public const string TimeclocksSwipeAndGo = "EOL_TimeclocksSwipeAndGo";

        /// <summary> Can view photos of employees on mobile </summary>
        public const string CanViewPhotosOfEmployees = "EOLMobile_CanViewPhotosOfEmployees";

        /// <summary> Can view sensitive unavailability reasons </summary>
        public const string CanViewSensitiveReasons = "UnavailabilityActions_CanViewSensitiveReasons";

        /// <summary> Can view negotiated rate on filled duty </summary>
        public const string CanViewNegotiatedRateOnFilledDuty = "EOLMobile_CanViewNegotiatedRateOnFilledDuty";

        /// <summary> Can view negotiated rate </summary>
        public const string CanViewNegotiatedRate = "EOL_CanViewNegotiatedRate";

        /// <summary> Can see person gender </summary>
        public const string CanSeePersonGender = "EOLMobile_CanSeePersonGender";

        /// <summary> Can request overtime pay in timesheets </summary>
        public const string CanRequestOvertimePayInTimesheets = "EOL_CanRequestOvertimePayInTimesheets";

        /// <summary> View earned accruals balances access </summary>
        public const string ViewEarnedAccrualsBalances = "EOL_ViewEarnedAccrualsBalances";

        /// <summary> Request earned accruals balances access </summary>
        public const string RequestEarnedAccrualsBalances = "EOL_RequestEarnedAccrualsBalances";

        /// <summary> Pattern roster access </summary>
        public const string PatternRoster = "EOL_PatternRoster";

        /// <summary> Can finalise temp duty with added timesheet </summary>
        public const string CanFinaliseTempDutyWithAddedTimesheet = "EOLMobile_CanFinaliseTempDutyWithAddedTimesheet";

        /// <summary> Can finalise temp duty without added timesheet </summary>
        public const string CanFinaliseTempDutyWithoutAddedTimesheet = "EOLMobile_CanFinaliseTempDutyWithoutAddedTimesheet";

        /// <summary> Can unlock finalised temp duties </summary>
        public const string CanUnlockFinalisedTempDuties = "EOLMobile_CanUnlockFinalisedTempDuties";

        /// <summary> Can view full location details </summary>
        public const string CanViewFullLocationDetails = "EOLMobile_CanViewFullLocationDetails";

        /// <summary> Can edit or confirm agency timesheet </summary>
        public const string CanEditOrConfirmAgencyTimesheet = "EOLMobile_CanEditOrConfirmAgencyTimesheet";

        /// <summary> Can view agency timesheets </summary>
        public const string CanViewAgencyTimesheets = "EOLMobile_CanViewAgencyTimesheets";

        /// <summary> Can cancel approved person non-effective periods </summary>
        public const string CanCancelApprovedPersonNonEffectivePeriods = "EOL_CanCancelApprovedPersonNonEffectivePeriods";

        /// <summary> Can remove personal and shared pattern duties </summary>
        public const string CanRemovePersonalAndSharedPatternDuties = "EOL_CanRemovePersonalAndSharedPatternDuties";

        /// <summary> Can view denied duty requests </summary>
        public const string CanViewDeniedDutyRequests = "EOL_CanViewDeniedDutyRequests";

        /// <summary> Bank user can view unit preferences </summary>
        public const string BankUserCanViewUnitPreferences = "EOL_BankUserCanViewUnitPreferences";

        /// <summary> Bank user can modify unit preferences </summary>
        public const string BankUserCanModifyUnitPreferences = "EOL_BankUserCanModifyUnitPreferences";

        /// <summary> Can view my bank </summary>
        public const string CanViewMyBank = "EOLMobile_CanViewMyBank";

        /// <summary> Can view trust preferences </summary>
        public const string CanViewTrustPreferences = "EOL_CanViewTrustPreferences";

        /// <summary> Can manage trust preferences </summary>
        public const string CanManageTrustPreferences = "EOL_CanManageTrustPreferences";

        /// <summary> Worker can cancel duties </summary>
        public const string Flex_EOLWorkerCanCancelDuties = "Flex_EOLWorkerCanCancelDuties";

        /// <summary> Can edit contact details </summary>
        public const string CanEditContactDetails = "EOL_CanEditContactDetails";

        /// <summary> Worker can acknowledge cancelled duties </summary>
        public const string WorkerCanAcknowledgeCancelledDuties = "EOL_WorkerCanAcknowledgeCancelledDuties";

        /// <summary> Can view cost on filled duty </summary>
        public const string CanViewCostOnFilledDuty = "EOL_CanViewCostOnFilledDuty";

        /// <summary> Customer admin access </summary>
        public const string SolveZo_CustomerAdmin = "SolveZo_CustomerAdmin";

        /// <summary> Allocate service access </summary>
        public const string Services_AllocateSolveZo = "Services_AllocateSolveZo";

        /// <summary> Premium admin access </summary>
        public const string SolveZo_PremiumAdmin = "SolveZo_PremiumAdmin";

        /// <summary> Can modify timesheet breaks </summary>
        public const string CanModifyTimesheetBreaks = "EOL_CanModifyTimesheetBreaks";

        /// <summary> Cloud staff service access </summary>
        public const string Services_CloudStaff = "Services_CloudStaff";

        /// <summary> Can view annual leave calendar </summary>
        public const string EOL_CanViewAnnualLeaveCalendar = "EOL_CanViewAnnualLeaveCalendar";

        /// <summary> Can enter sickness leave </summary>
        public const string EOL_CanEnterSicknessLeave = "EOL_CanEnterSicknessLeave";

    }
}
