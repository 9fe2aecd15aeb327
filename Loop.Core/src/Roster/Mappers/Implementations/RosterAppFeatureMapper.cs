/*
 * Converts the roster app-feature DTO into the core AppFeatures model, with one AppFeature for
 * each listed entry. MapAppFeatures reads each DTO property through a null-conditional access and
 * passes it to MapAppFeature, which builds a new AppFeature and turns any missing value into a
 * null name and false flags. Through that chain, a null DTO or a null entry never throws and never
 * leaves a mapped property null. Instead it gives a feature reported as unsupported, without
 * access and disabled. The class keeps no fields, so each result depends only on the argument
 * passed in.
 */
using Loop.Core.Features;

namespace Loop.Core.Roster.Mappers.Implementations
{
    /// <summary>
    /// Has no fields, so one instance can serve any number of calls and the two methods need no
    /// particular call order. MapAppFeature is public and can also be used by itself to convert a
    /// single DTO entry.
    /// </summary>
    public class RosterAppFeatureMapper : IRosterAppFeatureMapper
    {
        /// <summary>
        /// Builds the whole model in one object initializer and never returns null. Each target
        /// property is filled by calling MapAppFeature on a DTO property read through
        /// appFeatures?., so a null appFeatures passes null to every call. For example, with
        /// appFeatures null, ViewRoster and every other listed property become an AppFeature with
        /// Name null and IsSupported, HasAccess and IsEnabled all false. The entries do not depend
        /// on each other, so their order carries no meaning. A feature added to the model but not
        /// to this list is not set by this mapper.
        /// </summary>
        public AppFeatures MapAppFeatures(Dto.AppFeatures appFeatures)
        {
            // Most targets read the DTO property of the same name, but some near the end do not.
            // EOL_CanExpressInterestInAgencyDuty, EOL_CanExpressInterestInCasualDuty and
            // EOL_VacantBankDuties read the same DTO entries as CanExpressInterestInAgencyDuty,
            // CanExpressInterestInCasualDuty and VacantBankDuties. EOL_VacantAgencyDuties reads
            // VacantAgencyDuties and EOL_CanEnterSicknessLeave reads CanEnterSicknessLeave.
            // Loop_CanCreateGroup, Loop_CanCreatePage, Services_CloudStaff and
            // EOL_CanViewAnnualLeaveCalendar read LoopCanCreateGroup, LoopCanCreatePage,
            // ServicesCloudStaff and EoLCanViewAnnualLeaveCalendar. Where two targets share a
            // source, each still gets its own AppFeature built by a separate call, so changing one
            // leaves the other as it was.
            return new AppFeatures
            {
                ViewRoster = MapAppFeature(appFeatures?.ViewRoster),
                AnnualLeave = MapAppFeature(appFeatures?.AnnualLeave),
                HrDetails = MapAppFeature(appFeatures?.HrDetails),
                ContactsAndAddresses = MapAppFeature(appFeatures?.ContactsAndAddresses),
                WorkContracts = MapAppFeature(appFeatures?.WorkContracts),
                StudyDays=MapAppFeature(appFeatures?.StudyDays),
                RequestDuty = MapAppFeature(appFeatures?.RequestDuty),
                BankAvailability = MapAppFeature(appFeatures?.BankAvailability),
                SubstantiveAvailability = MapAppFeature(appFeatures?.SubstantiveAvailability),
                VacantBankDuties = MapAppFeature(appFeatures?.VacantBankDuties),
                VacantBankDutiesForSubstantiveWorker=MapAppFeature(appFeatures?.VacantBankDutiesForSubstantiveWorker),
                UnConfirmedBankDuties = MapAppFeature(appFeatures?.UnConfirmedBankDuties),
                CanDirectBookBankDuty = MapAppFeature(appFeatures?.CanDirectBookBankDuty),
                CanDirectBookBankDutyForSubstantiveWorker = MapAppFeature(appFeatures?.CanDirectBookBankDutyForSubstantiveWorker),
                CanViewPostingDetails = MapAppFeature(appFeatures?.CanViewPostingDetails),
                CanEditAndConfirmBankTimesheets = MapAppFeature(appFeatures?.CanEditAndConfirmBankTimesheets),
                CanViewBankTimesheets = MapAppFeature(appFeatures?.CanViewBankTimesheets),
                CanViewOtherAssignedStaff = MapAppFeature(appFeatures?.CanViewOtherAssignedStaff),
                CanViewOtherStaffDuties = MapAppFeature(appFeatures?.CanViewOtherStaffDuties),
                HistoricalTimesheets = MapAppFeature(appFeatures?.HistoricalTimesheets),
                ViewWebTimesheets=MapAppFeature(appFeatures?.ViewWebTimesheets),
                PayPeriodConfirmation = MapAppFeature(appFeatures?.PayPeriodConfirmation),
                CanConfirmPayPeriodsFullyInTheFuture = MapAppFeature(appFeatures?.CanConfirmPayPeriodsFullyInTheFuture),
                ViewAnnualLeaveInDays=MapAppFeature(appFeatures?.ViewAnnualLeaveInDays),
                CanAssignNewDutyAssignment=MapAppFeature(appFeatures?.CanAssignNewDutyAssignment),
                CanAssignNewNonEffectivePeriod=MapAppFeature(appFeatures?.CanAssignNewNonEffectivePeriod),
                CanEditDutyAssignment=MapAppFeature(appFeatures?.CanEditDutyAssignment),
                CanEditDutyAssignmentNotes=MapAppFeature(appFeatures?.CanEditDutyAssignmentNotes),
                CanRemoveDutyAssignment=MapAppFeature(appFeatures?.CanRemoveDutyAssignment),
                CanRemoveNonEffectivePeriod=MapAppFeature(appFeatures?.CanRemoveNonEffectivePeriod),
                CanViewOtherLeave=MapAppFeature(appFeatures?.CanViewOtherLeave),
                CanViewHoursBalances=MapAppFeature(appFeatures?.CanViewHoursBalances),
                CanViewRestStart=MapAppFeature(appFeatures?.CanViewRestStart),
                CalendarLinks=MapAppFeature(appFeatures?.CalendarLinks),
                CanViewAboutPage=MapAppFeature(appFeatures?.CanViewAboutPage),
                CanViewImpactedActivities=MapAppFeature(appFeatures?.CanViewImpactedActivities),
                CanCreateImpactedActivities=MapAppFeature(appFeatures?.CanCreateImpactedActivities),
                StandbyDutyViewSameAsHealthRoster=MapAppFeature(appFeatures?.StandbyDutyViewSameAsHealthRoster),
                CanViewPersonPhoneEmailDetails=MapAppFeature(appFeatures?.CanViewPersonPhoneEmailDetails),
                CanSeePersonPhoneNumbers=MapAppFeature(appFeatures?.CanSeePersonPhoneNumbers),
                CanSeePersonEmailAddress=MapAppFeature(appFeatures?.CanSeePersonEmailAddress),
                ViewSicknessAndOtherLeaveAsUnavailableInTeamRoster=MapAppFeature(appFeatures?.ViewSicknessAndOtherLeaveAsUnavailableInTeamRoster),
                ViewDocuments=MapAppFeature(appFeatures?.ViewDocuments),
                ViewFullTeamRoster=MapAppFeature(appFeatures?.ViewFullTeamRoster),
                LocationRoster=MapAppFeature(appFeatures?.LocationRoster),
                CanViewCancelledDuties=MapAppFeature(appFeatures?.CanViewCancelledDuties),
                CanViewDutiesWithInterestExpressed=MapAppFeature(appFeatures?.CanViewDutiesWithInterestExpressed),
                CanExpressInterestInCasualDuty=MapAppFeature(appFeatures?.CanExpressInterestInCasualDuty),
                CanExpressInterestInAgencyDuty=MapAppFeature(appFeatures?.CanExpressInterestInAgencyDuty),
                CanViewBlockRequests=MapAppFeature(appFeatures?.CanViewBlockRequests),
                CanDirectBookBlockAgencyDuty=MapAppFeature(appFeatures?.CanDirectBookBlockAgencyDuty),
                CanDirectBookBlockBankDuty=MapAppFeature(appFeatures?.CanDirectBookBlockBankDuty),
                CanDirectBookAgencyDuty=MapAppFeature(appFeatures?.CanDirectBookAgencyDuty),
                CanDirectBookAgencyDutyForSubstantiveWorker=MapAppFeature(appFeatures?.CanDirectBookAgencyDutyForSubstantiveWorker),
                CallOuts=MapAppFeature(appFeatures?.CallOuts),
                CanExtendOnCallShifts=MapAppFeature(appFeatures?.CanExtendOnCallShifts),
                CanEditRequestTimes=MapAppFeature(appFeatures?.CanEditRequestTimes),
                ViewEntitlementNotes=MapAppFeature(appFeatures?.ViewEntitlementNotes),
                AlternativeLogoOnLogin=MapAppFeature(appFeatures?.AlternativeLogoOnLogin),
                CanViewCloudStaffDuties=MapAppFeature(appFeatures?.CanViewCloudStaffDuties),
                CanDirectBookCloudDuty=MapAppFeature(appFeatures?.CanDirectBookCloudDuty),
                CanDirectBookCloudDutyForSubstantiveWorker=MapAppFeature(appFeatures?.CanDirectBookCloudDutyForSubstantiveWorker),
                CanExpressInterestInCloudDuty=MapAppFeature(appFeatures?.CanExpressInterestInCloudDuty),
                CanDirectBookBlockCloudDuty=MapAppFeature(appFeatures?.CanDirectBookBlockCloudDuty),
                ShowUnitSite=MapAppFeature(appFeatures?.ShowUnitSite),
                ShowHoursPeriodBalance=MapAppFeature(appFeatures?.ShowHoursPeriodBalance),
                CanSwapSwaps=MapAppFeature(appFeatures?.CanSwapSwaps),
                CanViewTempStaffBookingStatus=MapAppFeature(appFeatures?.CanViewTempStaffBookingStatus),
                CanUploadDocuments=MapAppFeature(appFeatures?.CanUploadDocuments),
                CanOpenDocuments=MapAppFeature(appFeatures?.CanOpenDocuments),
                CanRemoveDocuments=MapAppFeature(appFeatures?.CanRemoveDocuments),
                CanRecordAvailabilityInRequestDuty=MapAppFeature(appFeatures?.CanRecordAvailabilityInRequestDuty),
                CanAccessToEOLMobile=MapAppFeature(appFeatures?.CanAccessToEOLMobile),
                CanViewPhotos=MapAppFeature(appFeatures?.CanViewPhotos),
                TimeclocksClockInAndOut=MapAppFeature(appFeatures?.TimeclocksClockInAndOut),
                TimeClocksSwipeAndGo=MapAppFeature(appFeatures?.TimeClocksSwipeAndGo),
                CanViewPhotosOfEmployees=MapAppFeature(appFeatures?.CanViewPhotosOfEmployees),
                CanViewSensitiveReasons=MapAppFeature(appFeatures?.CanViewSensitiveReasons),
                CanViewNegotiatedRateOnFilledDuty=MapAppFeature(appFeatures?.CanViewNegotiatedRateOnFilledDuty),
                CanViewNegotiatedRate=MapAppFeature(appFeatures?.CanViewNegotiatedRate),
                CanSeePersonGender=MapAppFeature(appFeatures?.CanSeePersonGender),
                CanRequestOvertimePayInTimesheets=MapAppFeature(appFeatures?.CanRequestOvertimePayInTimesheets),
                ViewEarnedAccrualsBalances=MapAppFeature(appFeatures?.ViewEarnedAccrualsBalances),
                RequestEarnedAccrualsBalances=MapAppFeature(appFeatures?.RequestEarnedAccrualsBalances),
                PatternRoster=MapAppFeature(appFeatures?.PatternRoster),
                CanFinaliseTempDutyWithAddedTimesheet=MapAppFeature(appFeatures?.CanFinaliseTempDutyWithAddedTimesheet),
                CanFinaliseTempDutyWithoutAddedTimesheet=MapAppFeature(appFeatures?.CanFinaliseTempDutyWithoutAddedTimesheet),
                CanUnlockFinalisedTempDuties=MapAppFeature(appFeatures?.CanUnlockFinalisedTempDuties),
                CanViewFullLocationDetails=MapAppFeature(appFeatures?.CanViewFullLocationDetails),
                CanEditOrConfirmAgencyTimesheet=MapAppFeature(appFeatures?.CanEditOrConfirmAgencyTimesheet),
                CanViewAgencyTimesheets=MapAppFeature(appFeatures?.CanViewAgencyTimesheets),
                CanCancelApprovedPersonNonEffectivePeriods=MapAppFeature(appFeatures?.CanCancelApprovedPersonNonEffectivePeriods),
                CanRemovePersonalAndSharedPatternDuties=MapAppFeature(appFeatures?.CanRemovePersonalAndSharedPatternDuties),
                CanViewDeniedDutyRequests=MapAppFeature(appFeatures?.CanViewDeniedDutyRequests),
                BankUserCanViewUnitPreferences=MapAppFeature(appFeatures?.BankUserCanViewUnitPreferences),
                BankUserCanModifyUnitPreferences=MapAppFeature(appFeatures?.BankUserCanModifyUnitPreferences),
                CanViewMyBank=MapAppFeature(appFeatures?.CanViewMyBank),
                CanViewTrustPreferences=MapAppFeature(appFeatures?.CanViewTrustPreferences),
                CanManageTrustPreferences=MapAppFeature(appFeatures?.CanManageTrustPreferences),
                EolWorkerCanCancelDuties=MapAppFeature(appFeatures?.EolWorkerCanCancelDuties),
                CanEditContactDetails=MapAppFeature(appFeatures?.CanEditContactDetails),
                WorkerCanAcknowledgeCancelledDuties=MapAppFeature(appFeatures?.WorkerCanAcknowledgeCancelledDuties),
                CanViewCostOnFilledDuty=MapAppFeature(appFeatures?.CanViewCostOnFilledDuty),
                SolveZoCustomerAdmin=MapAppFeature(appFeatures?.SolveZoCustomerAdmin),
                ServicesAllocateSolveZo=MapAppFeature(appFeatures?.ServicesAllocateSolveZo),
                SolveZoPremiumAdmin=MapAppFeature(appFeatures?.SolveZoPremiumAdmin),
                ServicesReferenceData=MapAppFeature(appFeatures?.ServicesReferenceData),
                EOL_CanExpressInterestInAgencyDuty=MapAppFeature(appFeatures?.CanExpressInterestInAgencyDuty),
                EOL_CanExpressInterestInCasualDuty=MapAppFeature(appFeatures?.CanExpressInterestInCasualDuty),
                EOL_VacantAgencyDuties=MapAppFeature(appFeatures?.VacantAgencyDuties),
                EOL_VacantBankDuties=MapAppFeature(appFeatures?.VacantBankDuties),
                Loop_CanCreateGroup=MapAppFeature(appFeatures?.LoopCanCreateGroup),
                Loop_CanCreatePage=MapAppFeature(appFeatures?.LoopCanCreatePage),
                CanModifyTimesheetBreaks=MapAppFeature(appFeatures?.CanModifyTimesheetBreaks),
                Services_CloudStaff=MapAppFeature(appFeatures?.ServicesCloudStaff),
                EOL_CanViewAnnualLeaveCalendar=MapAppFeature(appFeatures?.EoLCanViewAnnualLeaveCalendar),
                EOL_CanEnterSicknessLeave= MapAppFeature(appFeatures?.CanEnterSicknessLeave),
                Loop_OrganisationPageAdmin=MapAppFeature(appFeatures?.Loop_OrganisationPageAdmin),
                CanAssignOwnOvertime=MapAppFeature(appFeatures?.CanAssignOwnOvertime),
                SubmitPriorityRequest = MapAppFeature(appFeatures?.SubmitPriorityRequest),
                ShowOtherPeoplesGrade = MapAppFeature(appFeatures?.ShowOtherPeoplesGrade),
                Loop_CanEnterAllowancesInTimesheet = MapAppFeature(appFeatures?.Loop_CanEnterAllowancesInTimesheet),
                Loop_PayPeriodConfirmation = MapAppFeature(appFeatures?.Loop_PayPeriodConfirmation),
                EOL_CanConfirmPayPeriods = MapAppFeature(appFeatures?.EOL_CanConfirmPayPeriods),
                Loop_SessionBalances = MapAppFeature(appFeatures?.Loop_SessionBalances)
            };
        }
        
        /// <summary>
        /// Converts one DTO entry. A null appFeature is valid input and produces a non-null
        /// AppFeature whose Name is null and whose three flags are false, so the result never needs
        /// a null check before its flags are read.
        /// </summary>
        public AppFeature MapAppFeature(Dto.AppFeature appFeature)
        {
            // Name is copied as given, while each flag uses ?? false so that only a DTO value of
            // true becomes true. Example: an entry with IsSupported true, HasAccess false and
            // IsEnabled true maps to true, false, true, and the same call with null maps to false,
            // false, false. A new object is built on every call, so no two results share an
            // instance.
            return new AppFeature
            {
                Name = appFeature?.Name,
                IsSupported = appFeature?.IsSupported ?? false,
                HasAccess = appFeature?.HasAccess ?? false,
                IsEnabled = appFeature?.IsEnabled ?? false
            };
        }
    }
}
