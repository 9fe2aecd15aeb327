/*
 * Holds one AppFeature entry per app capability and maps the whole set to and from a single JSON
 * object with Newtonsoft.Json, each property bound to an explicit key through JsonProperty. When
 * reading JSON, Json.NET creates the object through the parameterless constructor and then calls
 * the setter of every property whose key it finds, so a feature the payload leaves out stays null.
 * Code that builds the object itself can instead use the constructor with optional parameters and
 * name only the features it wants to supply. Nothing in the class reads, combines or validates the
 * features; it only carries them between the JSON and its consumers.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Each property is an independent AppFeature reference that may be null, and no member here
    /// checks, defaults or derives one feature from another. A consumer has to treat null as a
    /// normal value, covering both a key absent from the JSON and a constructor argument left at
    /// its default, and must decide for itself what a null feature means.
    /// </summary>
    public class AppFeatures
    {
        /// <summary>
        /// With a public parameterless constructor present and none marked JsonConstructor,
        /// Json.NET creates the object here and then fills it through the property setters, one key
        /// at a time. Because this body assigns nothing, any feature whose key the JSON omits, or
        /// whose value is null, ends up as a null property rather than as some default AppFeature
        /// instance.
        /// </summary>
        public AppFeatures()
        {
        }

        /// <summary>
        /// Every parameter defaults to null, so callers normally pass features by name: new
        /// AppFeatures(viewRoster: a, annualLeave: b) sets those two properties and leaves all
        /// others null. A bare new AppFeatures() binds to the parameterless constructor, since C#
        /// prefers the overload that needs no default values filled in; the result is the same
        /// all-null object either way. Most parameter names mirror their property names in camel
        /// case; the one exception is noted at its assignment below.
        /// </summary>
        public AppFeatures(
            AppFeature viewRoster = null,
            AppFeature annualLeave = null,
            AppFeature hrDetails = null,
            AppFeature contactsAndAddresses = null,
            AppFeature workContracts = null,
            AppFeature studyDays = null,
            AppFeature requestDuty = null,
            AppFeature bankAvailability = null,
            AppFeature substantiveAvailability = null,
            AppFeature vacantBankDuties = null,
            AppFeature vacantBankDutiesForSubstantiveWorker = null,
            AppFeature unConfirmedBankDuties = null,
            AppFeature canDirectBookBankDuty = null,
            AppFeature canDirectBookBankDutyForSubstantiveWorker = null,
            AppFeature canViewPostingDetails = null,
            AppFeature canEditAndConfirmBankTimesheets = null,
            AppFeature canViewBankTimesheets = null,
            AppFeature canViewOtherAssignedStaff = null,
            AppFeature canViewOtherStaffDuties = null,
            AppFeature historicalTimesheets = null,
            AppFeature viewWebTimesheets = null,
            AppFeature payPeriodConfirmation = null,
            AppFeature canConfirmPayPeriodsFullyInTheFuture = null,
            AppFeature viewAnnualLeaveInDays = null,
            AppFeature canAssignNewDutyAssignment = null,
            AppFeature canAssignNewNonEffectivePeriod = null,
            AppFeature canEditDutyAssignment = null,
            AppFeature canEditDutyAssignmentNotes = null,
            AppFeature canRemoveDutyAssignment = null,
            AppFeature canRemoveNonEffectivePeriod = null,
            AppFeature canViewOtherLeave = null,
            AppFeature canViewHoursBalances = null,
            AppFeature canViewRestStart = null,
            AppFeature calendarLinks = null,
            AppFeature canViewAboutPage = null,
            AppFeature canViewImpactedActivities = null,
            AppFeature canCreateImpactedActivities = null,
            AppFeature standbyDutyViewSameAsHealthRoster = null,
            AppFeature canViewPersonPhoneEmailDetails = null,
            AppFeature canSeePersonPhoneNumbers = null,
            AppFeature canSeePersonEmailAddress = null,
            AppFeature viewSicknessAndOtherLeaveAsUnavailableInTeamRoster = null,
            AppFeature viewDocuments = null,
            AppFeature viewFullTeamRoster = null,
            AppFeature locationRoster = null,
            AppFeature canViewCancelledDuties = null,
            AppFeature canViewDutiesWithInterestExpressed = null,
            AppFeature canExpressInterestInCasualDuty = null,
            AppFeature canExpressInterestInAgencyDuty = null,
            AppFeature canViewBlockRequests = null,
            AppFeature canDirectBookBlockAgencyDuty = null,
            AppFeature canDirectBookBlockBankDuty = null,
            AppFeature canDirectBookAgencyDuty = null,
            AppFeature canDirectBookAgencyDutyForSubstantiveWorker = null,
            AppFeature callOuts = null,
            AppFeature canExtendOnCallShifts = null,
            AppFeature canEditRequestTimes = null,
            AppFeature viewEntitlementNotes = null,
            AppFeature alternativeLogoOnLogin = null,
            AppFeature canViewCloudStaffDuties = null,
            AppFeature canDirectBookCloudDuty = null,
            AppFeature canDirectBookCloudDutyForSubstantiveWorker = null,
            AppFeature canExpressInterestInCloudDuty = null,
            AppFeature canDirectBookBlockCloudDuty = null,
            AppFeature showUnitSite = null,
            AppFeature showHoursPeriodBalance = null,
            AppFeature canSwapSwaps = null,
            AppFeature canViewTempStaffBookingStatus = null,
            AppFeature canUploadDocuments = null,
            AppFeature canOpenDocuments = null,
            AppFeature canRemoveDocuments = null,
            AppFeature canRecordAvailabilityInRequestDuty = null,
            AppFeature canAccessToEOLMobile = null,
            AppFeature canViewPhotos = null,
            AppFeature timeclocksClockInAndOut = null,
            AppFeature timeClocksSwipeAndGo = null,
            AppFeature canViewPhotosOfEmployees = null,
            AppFeature canViewSensitiveReasons = null,
            AppFeature canViewNegotiatedRateOnFilledDuty = null,
            AppFeature canViewNegotiatedRate = null,
            AppFeature canSeePersonGender = null,
            AppFeature canRequestOvertimePayInTimesheets = null,
            AppFeature viewEarnedAccrualsBalances = null,
            AppFeature requestEarnedAccrualsBalances = null,
            AppFeature patternRoster = null,
            AppFeature canFinaliseTempDutyWithAddedTimesheet = null,
            AppFeature canFinaliseTempDutyWithoutAddedTimesheet = null,
            AppFeature canUnlockFinalisedTempDuties = null,
            AppFeature canViewFullLocationDetails = null,
            AppFeature canEditOrConfirmAgencyTimesheet = null,
            AppFeature canViewAgencyTimesheets = null,
            AppFeature canCancelApprovedPersonNonEffectivePeriods = null,
            AppFeature canRemovePersonalAndSharedPatternDuties = null,
            AppFeature canViewDeniedDutyRequests = null,
            AppFeature bankUserCanViewUnitPreferences = null,
            AppFeature bankUserCanModifyUnitPreferences = null,
            AppFeature canViewMyBank = null,
            AppFeature canViewTrustPreferences = null,
            AppFeature canManageTrustPreferences = null,
            AppFeature eolWorkerCanCancelDuties = null,
            AppFeature canEditContactDetails = null,
            AppFeature workerCanAcknowledgeCancelledDuties = null,
            AppFeature canViewCostOnFilledDuty = null,
            AppFeature solveZoCustomerAdmin = null,
            AppFeature servicesAllocateSolveZo = null,
            AppFeature solveZoPremiumAdmin = null,
            AppFeature servicesReferenceData = null,
            AppFeature vacantAgencyDuties = null,
            AppFeature vacantAgencyDutiesForSubstantiveWorker = null,
            AppFeature loopCanCreatePage = null,
            AppFeature loopCanCreateGroup = null,
            AppFeature canModifyTimesheetBreaks = null,
            AppFeature servicesCloudStaff = null,
            AppFeature eoLCanViewAnnualLeaveCalendar = null,
            AppFeature eolCanEnterSicknessLeave = null,
            AppFeature loop_OrganisationPageAdmin = null,
            AppFeature canAssignOwnOvertime = null,
            AppFeature submitPriorityRequest = null,
            AppFeature showOtherPeoplesGrade = null,
            AppFeature loop_CanEnterAllowancesInTimesheet = null,
            AppFeature loop_PayPeriodConfirmation = null)
        {
            // The body copies each argument straight into its property, with no null check,
            // validation or cloning. AppFeature parameters can default to null, so AppFeature is a
            // reference type, and the new object refers to the same instances the caller passed
            // rather than to copies of them.
            ViewRoster = viewRoster;
            AnnualLeave = annualLeave;
            HrDetails = hrDetails;
            ContactsAndAddresses = contactsAndAddresses;
            WorkContracts = workContracts;
            StudyDays = studyDays;
            RequestDuty = requestDuty;
            BankAvailability = bankAvailability;
            SubstantiveAvailability = substantiveAvailability;
            VacantBankDuties = vacantBankDuties;
            VacantBankDutiesForSubstantiveWorker = vacantBankDutiesForSubstantiveWorker;
            UnConfirmedBankDuties = unConfirmedBankDuties;
            CanDirectBookBankDuty = canDirectBookBankDuty;
            CanDirectBookBankDutyForSubstantiveWorker = canDirectBookBankDutyForSubstantiveWorker;
            CanViewPostingDetails = canViewPostingDetails;
            CanEditAndConfirmBankTimesheets = canEditAndConfirmBankTimesheets;
            CanViewBankTimesheets = canViewBankTimesheets;
            CanViewOtherAssignedStaff = canViewOtherAssignedStaff;
            CanViewOtherStaffDuties = canViewOtherStaffDuties;
            HistoricalTimesheets = historicalTimesheets;
            ViewWebTimesheets = viewWebTimesheets;
            // This flag and the loop_PayPeriodConfirmation argument assigned at the end are
            // separate inputs with separate JSON keys; setting one leaves the other untouched, so
            // a caller that wants both populated has to pass both.
            PayPeriodConfirmation = payPeriodConfirmation;
            CanConfirmPayPeriodsFullyInTheFuture = canConfirmPayPeriodsFullyInTheFuture;
            ViewAnnualLeaveInDays = viewAnnualLeaveInDays;
            CanAssignNewDutyAssignment = canAssignNewDutyAssignment;
            CanAssignNewNonEffectivePeriod = canAssignNewNonEffectivePeriod;
            CanEditDutyAssignment = canEditDutyAssignment;
            CanEditDutyAssignmentNotes = canEditDutyAssignmentNotes;
            CanRemoveDutyAssignment = canRemoveDutyAssignment;
            CanRemoveNonEffectivePeriod = canRemoveNonEffectivePeriod;
            CanViewOtherLeave = canViewOtherLeave;
            CanViewHoursBalances = canViewHoursBalances;
            CanViewRestStart = canViewRestStart;
            CalendarLinks = calendarLinks;
            CanViewAboutPage = canViewAboutPage;
            CanViewImpactedActivities = canViewImpactedActivities;
            CanCreateImpactedActivities = canCreateImpactedActivities;
            StandbyDutyViewSameAsHealthRoster = standbyDutyViewSameAsHealthRoster;
            CanViewPersonPhoneEmailDetails = canViewPersonPhoneEmailDetails;
            CanSeePersonPhoneNumbers = canSeePersonPhoneNumbers;
            CanSeePersonEmailAddress = canSeePersonEmailAddress;
            ViewSicknessAndOtherLeaveAsUnavailableInTeamRoster = viewSicknessAndOtherLeaveAsUnavailableInTeamRoster;
            ViewDocuments = viewDocuments;
            ViewFullTeamRoster = viewFullTeamRoster;
            LocationRoster = locationRoster;
            CanViewCancelledDuties = canViewCancelledDuties;
            CanViewDutiesWithInterestExpressed = canViewDutiesWithInterestExpressed;
            CanExpressInterestInCasualDuty = canExpressInterestInCasualDuty;
            CanExpressInterestInAgencyDuty = canExpressInterestInAgencyDuty;
            CanViewBlockRequests = canViewBlockRequests;
            CanDirectBookBlockAgencyDuty = canDirectBookBlockAgencyDuty;
            CanDirectBookBlockBankDuty = canDirectBookBlockBankDuty;
            CanDirectBookAgencyDuty = canDirectBookAgencyDuty;
            CanDirectBookAgencyDutyForSubstantiveWorker = canDirectBookAgencyDutyForSubstantiveWorker;
            CallOuts = callOuts;
            CanExtendOnCallShifts = canExtendOnCallShifts;
            CanEditRequestTimes = canEditRequestTimes;
            ViewEntitlementNotes = viewEntitlementNotes;
            AlternativeLogoOnLogin = alternativeLogoOnLogin;
            CanViewCloudStaffDuties = canViewCloudStaffDuties;
            CanDirectBookCloudDuty = canDirectBookCloudDuty;
            CanDirectBookCloudDutyForSubstantiveWorker = canDirectBookCloudDutyForSubstantiveWorker;
            CanExpressInterestInCloudDuty = canExpressInterestInCloudDuty;
            CanDirectBookBlockCloudDuty = canDirectBookBlockCloudDuty;
            ShowUnitSite = showUnitSite;
            ShowHoursPeriodBalance = showHoursPeriodBalance;
            CanSwapSwaps = canSwapSwaps;
            CanViewTempStaffBookingStatus = canViewTempStaffBookingStatus;
            CanUploadDocuments = canUploadDocuments;
            CanOpenDocuments = canOpenDocuments;
            CanRemoveDocuments = canRemoveDocuments;
            CanRecordAvailabilityInRequestDuty = canRecordAvailabilityInRequestDuty;
            CanAccessToEOLMobile = canAccessToEOLMobile;
            CanViewPhotos = canViewPhotos;
            TimeclocksClockInAndOut = timeclocksClockInAndOut;
            TimeClocksSwipeAndGo = timeClocksSwipeAndGo;
            CanViewPhotosOfEmployees = canViewPhotosOfEmployees;
            CanViewSensitiveReasons = canViewSensitiveReasons;
            CanViewNegotiatedRateOnFilledDuty = canViewNegotiatedRateOnFilledDuty;
            CanViewNegotiatedRate = canViewNegotiatedRate;
            CanSeePersonGender = canSeePersonGender;
            CanRequestOvertimePayInTimesheets = canRequestOvertimePayInTimesheets;
            ViewEarnedAccrualsBalances = viewEarnedAccrualsBalances;
            RequestEarnedAccrualsBalances = requestEarnedAccrualsBalances;
            PatternRoster = patternRoster;
            CanFinaliseTempDutyWithAddedTimesheet = canFinaliseTempDutyWithAddedTimesheet;
            CanFinaliseTempDutyWithoutAddedTimesheet = canFinaliseTempDutyWithoutAddedTimesheet;
            CanUnlockFinalisedTempDuties = canUnlockFinalisedTempDuties;
            CanViewFullLocationDetails = canViewFullLocationDetails;
            CanEditOrConfirmAgencyTimesheet = canEditOrConfirmAgencyTimesheet;
            CanViewAgencyTimesheets = canViewAgencyTimesheets;
            CanCancelApprovedPersonNonEffectivePeriods = canCancelApprovedPersonNonEffectivePeriods;
            CanRemovePersonalAndSharedPatternDuties = canRemovePersonalAndSharedPatternDuties;
            CanViewDeniedDutyRequests = canViewDeniedDutyRequests;
            BankUserCanViewUnitPreferences = bankUserCanViewUnitPreferences;
            BankUserCanModifyUnitPreferences = bankUserCanModifyUnitPreferences;
            CanViewMyBank = canViewMyBank;
            CanViewTrustPreferences = canViewTrustPreferences;
            CanManageTrustPreferences = canManageTrustPreferences;
            EolWorkerCanCancelDuties = eolWorkerCanCancelDuties;
            CanEditContactDetails = canEditContactDetails;
            WorkerCanAcknowledgeCancelledDuties = workerCanAcknowledgeCancelledDuties;
            CanViewCostOnFilledDuty = canViewCostOnFilledDuty;
            SolveZoCustomerAdmin = solveZoCustomerAdmin;
            ServicesAllocateSolveZo = servicesAllocateSolveZo;
            SolveZoPremiumAdmin = solveZoPremiumAdmin;
            ServicesReferenceData = servicesReferenceData;
            VacantAgencyDuties = vacantAgencyDuties;
            VacantAgencyDutiesForSubstantiveWorker = vacantAgencyDutiesForSubstantiveWorker;
            // Both arguments land in properties whose C# names drop the underscore their JSON keys
            // carry (loop_CanCreatePage, loop_CanCreateGroup), whereas Loop_OrganisationPageAdmin
            // and Loop_CanEnterAllowancesInTimesheet a few lines down keep it. Either style binds
            // the same way, because only the JsonProperty string decides the wire key.
            LoopCanCreatePage = loopCanCreatePage;
            LoopCanCreateGroup = loopCanCreateGroup;
            CanModifyTimesheetBreaks = canModifyTimesheetBreaks;
            ServicesCloudStaff = servicesCloudStaff;
            EoLCanViewAnnualLeaveCalendar = eoLCanViewAnnualLeaveCalendar;
            // Here the parameter and property names differ: eolCanEnterSicknessLeave fills
            // CanEnterSicknessLeave, whose JSON key is EOL_CanEnterSicknessLeave. Searching for
            // the property name will not surface this argument, and renaming the parameter breaks
            // every caller that passes it by name.
            CanEnterSicknessLeave = eolCanEnterSicknessLeave;
            Loop_OrganisationPageAdmin = loop_OrganisationPageAdmin;
            CanAssignOwnOvertime = canAssignOwnOvertime;
            SubmitPriorityRequest = submitPriorityRequest;
            ShowOtherPeoplesGrade = showOtherPeoplesGrade;
            Loop_CanEnterAllowancesInTimesheet = loop_CanEnterAllowancesInTimesheet;
            // Loop_PayPeriodConfirmation is the final parameter, so new parameters belong after
            // it. Inserting one earlier would shift every later positional argument onto the wrong
            // property with no compile error, because every parameter has the same AppFeature type
            // and any argument fits any slot.
            Loop_PayPeriodConfirmation = loop_PayPeriodConfirmation;
        }

        /// <summary>
        /// Each property names its key explicitly, so renaming a C# property does not change the
        /// JSON it reads or writes; most keys are the camel-case form of the property name, and the
        /// ones that are not are noted where they appear. Json.NET writes a null property as a null
        /// value unless the serializer settings in use ignore nulls, since no attribute here says
        /// otherwise.
        /// </summary>
        [JsonProperty(PropertyName = "viewRoster")]
        public AppFeature ViewRoster { get; set; }

        [JsonProperty(PropertyName = "annualLeave")]
        public AppFeature AnnualLeave { get; set; }

        [JsonProperty(PropertyName = "hrDetails")]
        public AppFeature HrDetails { get; set; }

        [JsonProperty(PropertyName = "contactsAndAddresses")]
        public AppFeature ContactsAndAddresses { get; set; }

        [JsonProperty(PropertyName = "workContracts")]
        public AppFeature WorkContracts { get; set; }

        [JsonProperty(PropertyName = "studyDays")]
        public AppFeature StudyDays { get; set; }

        [JsonProperty(PropertyName = "requestDuty")]
        public AppFeature RequestDuty { get; set; }

        [JsonProperty(PropertyName = "bankAvailability")]
        public AppFeature BankAvailability { get; set; }

        [JsonProperty(PropertyName = "substantiveAvailability")]
        public AppFeature SubstantiveAvailability { get; set; }

        [JsonProperty(PropertyName = "vacantBankDuties")]
        public AppFeature VacantBankDuties { get; set; }

        /// <summary>
        /// vacantBankDuties and this ForSubstantiveWorker variant are separate keys, and the same
        /// split recurs for the direct-booking flags and for vacant agency duties later on; the
        /// class stores each half on its own, so one may be present while the other is null.
        /// </summary>
        [JsonProperty(PropertyName = "vacantBankDutiesForSubstantiveWorker")]
        public AppFeature VacantBankDutiesForSubstantiveWorker { get; set; }

        [JsonProperty(PropertyName = "unConfirmedBankDuties")]
        public AppFeature UnConfirmedBankDuties { get; set; }

        [JsonProperty(PropertyName = "canDirectBookBankDuty")]
        public AppFeature CanDirectBookBankDuty { get; set; }

        [JsonProperty(PropertyName = "canDirectBookBankDutyForSubstantiveWorker")]
        public AppFeature CanDirectBookBankDutyForSubstantiveWorker { get; set; }

        [JsonProperty(PropertyName = "canViewPostingDetails")]
        public AppFeature CanViewPostingDetails { get; set; }

        [JsonProperty(PropertyName = "canEditAndConfirmBankTimesheets")]
        public AppFeature CanEditAndConfirmBankTimesheets { get; set; }

        [JsonProperty(PropertyName = "canViewBankTimesheets")]
        public AppFeature CanViewBankTimesheets { get; set; }

        [JsonProperty(PropertyName = "canViewOtherAssignedStaff")]
        public AppFeature CanViewOtherAssignedStaff { get; set; }

        [JsonProperty(PropertyName = "canViewOtherStaffDuties")]
        public AppFeature CanViewOtherStaffDuties { get; set; }

        [JsonProperty(PropertyName = "historicalTimesheets")]
        public AppFeature HistoricalTimesheets { get; set; }

        [JsonProperty(PropertyName = "viewWebTimesheets")]
        public AppFeature ViewWebTimesheets { get; set; }

        /// <summary>
        /// payPeriodConfirmation sits alongside canConfirmPayPeriodsFullyInTheFuture,
        /// loop_PayPeriodConfirmation and EOL_CanConfirmPayPeriods further down; all four are
        /// distinct keys and the class draws no link between them, so a consumer picks the one it
        /// needs by key.
        /// </summary>
        [JsonProperty(PropertyName = "payPeriodConfirmation")]
        public AppFeature PayPeriodConfirmation { get; set; }

        [JsonProperty(PropertyName = "canConfirmPayPeriodsFullyInTheFuture")]
        public AppFeature CanConfirmPayPeriodsFullyInTheFuture { get; set; }

        [JsonProperty(PropertyName = "viewAnnualLeaveInDays")]
        public AppFeature ViewAnnualLeaveInDays { get; set; }

        [JsonProperty(PropertyName = "canAssignNewDutyAssignment")]
        public AppFeature CanAssignNewDutyAssignment { get; set; }

        [JsonProperty(PropertyName = "canAssignNewNonEffectivePeriod")]
        public AppFeature CanAssignNewNonEffectivePeriod { get; set; }

        [JsonProperty(PropertyName = "canEditDutyAssignment")]
        public AppFeature CanEditDutyAssignment { get; set; }

        [JsonProperty(PropertyName = "canEditDutyAssignmentNotes")]
        public AppFeature CanEditDutyAssignmentNotes { get; set; }

        [JsonProperty(PropertyName = "canRemoveDutyAssignment")]
        public AppFeature CanRemoveDutyAssignment { get; set; }

        [JsonProperty(PropertyName = "canRemoveNonEffectivePeriod")]
        public AppFeature CanRemoveNonEffectivePeriod { get; set; }

        [JsonProperty(PropertyName = "canViewOtherLeave")]
        public AppFeature CanViewOtherLeave { get; set; }

        [JsonProperty(PropertyName = "canViewHoursBalances")]
        public AppFeature CanViewHoursBalances { get; set; }

        [JsonProperty(PropertyName = "canViewRestStart")]
        public AppFeature CanViewRestStart { get; set; }

        [JsonProperty(PropertyName = "calendarLinks")]
        public AppFeature CalendarLinks { get; set; }

        [JsonProperty(PropertyName = "canViewAboutPage")]
        public AppFeature CanViewAboutPage { get; set; }

        [JsonProperty(PropertyName = "canViewImpactedActivities")]
        public AppFeature CanViewImpactedActivities { get; set; }

        [JsonProperty(PropertyName = "canCreateImpactedActivities")]
        public AppFeature CanCreateImpactedActivities { get; set; }

        [JsonProperty(PropertyName = "standbyDutyViewSameAsHealthRoster")]
        public AppFeature StandbyDutyViewSameAsHealthRoster { get; set; }

        /// <summary>
        /// The combined phone-and-email flag and the two narrower flags after it are three separate
        /// keys. The class neither derives the narrower ones from the combined one nor the reverse,
        /// so a payload that grants canViewPersonPhoneEmailDetails but omits
        /// canSeePersonPhoneNumbers leaves CanSeePersonPhoneNumbers null.
        /// </summary>
        [JsonProperty(PropertyName = "canViewPersonPhoneEmailDetails")]
        public AppFeature CanViewPersonPhoneEmailDetails { get; set; }

        [JsonProperty(PropertyName = "canSeePersonPhoneNumbers")]
        public AppFeature CanSeePersonPhoneNumbers { get; set; }

        [JsonProperty(PropertyName = "canSeePersonEmailAddress")]
        public AppFeature CanSeePersonEmailAddress { get; set; }

        [JsonProperty(PropertyName = "viewSicknessAndOtherLeaveAsUnavailableInTeamRoster")]
        public AppFeature ViewSicknessAndOtherLeaveAsUnavailableInTeamRoster { get; set; }

        [JsonProperty(PropertyName = "viewDocuments")]
        public AppFeature ViewDocuments { get; set; }

        [JsonProperty(PropertyName = "viewFullTeamRoster")]
        public AppFeature ViewFullTeamRoster { get; set; }

        [JsonProperty(PropertyName = "locationRoster")]
        public AppFeature LocationRoster { get; set; }

        [JsonProperty(PropertyName = "canViewCancelledDuties")]
        public AppFeature CanViewCancelledDuties { get; set; }

        [JsonProperty(PropertyName = "canViewDutiesWithInterestExpressed")]
        public AppFeature CanViewDutiesWithInterestExpressed { get; set; }

        /// <summary>
        /// Expressing interest has one key per duty kind: casual here, agency next, and cloud
        /// further down at canExpressInterestInCloudDuty; each is read and stored on its own.
        /// </summary>
        [JsonProperty(PropertyName = "canExpressInterestInCasualDuty")]
        public AppFeature CanExpressInterestInCasualDuty { get; set; }

        [JsonProperty(PropertyName = "canExpressInterestInAgencyDuty")]
        public AppFeature CanExpressInterestInAgencyDuty { get; set; }

        [JsonProperty(PropertyName = "canViewBlockRequests")]
        public AppFeature CanViewBlockRequests { get; set; }

        /// <summary>
        /// Direct booking is split by duty kind and by block versus single: block agency, block
        /// bank and later block cloud, alongside the single bank, agency and cloud flags and their
        /// ForSubstantiveWorker variants. Each is its own key and property, so a new duty kind
        /// means one new property per combination, plus a constructor parameter if callers build
        /// the object directly.
        /// </summary>
        [JsonProperty(PropertyName = "canDirectBookBlockAgencyDuty")]
        public AppFeature CanDirectBookBlockAgencyDuty { get; set; }

        [JsonProperty(PropertyName = "canDirectBookBlockBankDuty")]
        public AppFeature CanDirectBookBlockBankDuty { get; set; }

        [JsonProperty(PropertyName = "canDirectBookAgencyDuty")]
        public AppFeature CanDirectBookAgencyDuty { get; set; }

        [JsonProperty(PropertyName = "canDirectBookAgencyDutyForSubstantiveWorker")]
        public AppFeature CanDirectBookAgencyDutyForSubstantiveWorker { get; set; }

        [JsonProperty(PropertyName = "callOuts")]
        public AppFeature CallOuts { get; set; }

        [JsonProperty(PropertyName = "canExtendOnCallShifts")]
        public AppFeature CanExtendOnCallShifts { get; set; }

        [JsonProperty(PropertyName = "canEditRequestTimes")]
        public AppFeature CanEditRequestTimes { get; set; }

        [JsonProperty(PropertyName = "viewEntitlementNotes")]
        public AppFeature ViewEntitlementNotes { get; set; }

        [JsonProperty(PropertyName = "alternativeLogoOnLogin")]
        public AppFeature AlternativeLogoOnLogin { get; set; }

        [JsonProperty(PropertyName = "canViewCloudStaffDuties")]
        public AppFeature CanViewCloudStaffDuties { get; set; }

        [JsonProperty(PropertyName = "canDirectBookCloudDuty")]
        public AppFeature CanDirectBookCloudDuty { get; set; }

        [JsonProperty(PropertyName = "canDirectBookCloudDutyForSubstantiveWorker")]
        public AppFeature CanDirectBookCloudDutyForSubstantiveWorker { get; set; }

        [JsonProperty(PropertyName = "canExpressInterestInCloudDuty")]
        public AppFeature CanExpressInterestInCloudDuty { get; set; }

        [JsonProperty(PropertyName = "canDirectBookBlockCloudDuty")]
        public AppFeature CanDirectBookBlockCloudDuty { get; set; }

        [JsonProperty(PropertyName = "showUnitSite")]
        public AppFeature ShowUnitSite { get; set; }

        [JsonProperty(PropertyName = "showHoursPeriodBalance")]
        public AppFeature ShowHoursPeriodBalance { get; set; }

        [JsonProperty(PropertyName = "canSwapSwaps")]
        public AppFeature CanSwapSwaps { get; set; }

        [JsonProperty(PropertyName = "canViewTempStaffBookingStatus")]
        public AppFeature CanViewTempStaffBookingStatus { get; set; }

        /// <summary>
        /// Document access is split into viewDocuments, declared earlier, and the upload, open and
        /// remove keys here; nothing in the class makes one imply another, so a payload carrying
        /// canRemoveDocuments without viewDocuments is kept exactly as sent.
        /// </summary>
        [JsonProperty(PropertyName = "canUploadDocuments")]
        public AppFeature CanUploadDocuments { get; set; }

        [JsonProperty(PropertyName = "canOpenDocuments")]
        public AppFeature CanOpenDocuments { get; set; }

        [JsonProperty(PropertyName = "canRemoveDocuments")]
        public AppFeature CanRemoveDocuments { get; set; }

        [JsonProperty(PropertyName = "canRecordAvailabilityInRequestDuty")]
        public AppFeature CanRecordAvailabilityInRequestDuty { get; set; }

        [JsonProperty(PropertyName = "canAccessToEOLMobile")]
        public AppFeature CanAccessToEOLMobile { get; set; }

        [JsonProperty(PropertyName = "canViewPhotos")]
        public AppFeature CanViewPhotos { get; set; }

        /// <summary>
        /// The key spells timeclocks with a lower-case c while the next one uses timeClocks, and
        /// unConfirmedBankDuties earlier has its own capitalisation. Json.NET writes keys exactly
        /// as given in JsonProperty, so output keeps these spellings; on reading it tries an exact
        /// match first and then a case-insensitive one, so odd casing mostly matters to clients
        /// that read the JSON this class writes.
        /// </summary>
        [JsonProperty(PropertyName = "timeclocksClockInAndOut")]
        public AppFeature TimeclocksClockInAndOut { get; set; }

        [JsonProperty(PropertyName = "timeClocksSwipeAndGo")]
        public AppFeature TimeClocksSwipeAndGo { get; set; }

        /// <summary>
        /// canViewPhotos and canViewPhotosOfEmployees are two distinct keys held in two properties;
        /// neither is filled from the other.
        /// </summary>
        [JsonProperty(PropertyName = "canViewPhotosOfEmployees")]
        public AppFeature CanViewPhotosOfEmployees { get; set; }

        [JsonProperty(PropertyName = "canViewSensitiveReasons")]
        public AppFeature CanViewSensitiveReasons { get; set; }

        [JsonProperty(PropertyName = "canViewNegotiatedRateOnFilledDuty")]
        public AppFeature CanViewNegotiatedRateOnFilledDuty { get; set; }

        [JsonProperty(PropertyName = "canViewNegotiatedRate")]
        public AppFeature CanViewNegotiatedRate { get; set; }

        [JsonProperty(PropertyName = "canSeePersonGender")]
        public AppFeature CanSeePersonGender { get; set; }

        [JsonProperty(PropertyName = "canRequestOvertimePayInTimesheets")]
        public AppFeature CanRequestOvertimePayInTimesheets { get; set; }

        [JsonProperty(PropertyName = "viewEarnedAccrualsBalances")]
        public AppFeature ViewEarnedAccrualsBalances { get; set; }

        [JsonProperty(PropertyName = "requestEarnedAccrualsBalances")]
        public AppFeature RequestEarnedAccrualsBalances { get; set; }

        [JsonProperty(PropertyName = "patternRoster")]
        public AppFeature PatternRoster { get; set; }

        /// <summary>
        /// Finalising with and without an added timesheet are separate flags, and unlocking
        /// finalised duties is a third; a consumer asking whether any finalise action is available
        /// has to check the first two itself.
        /// </summary>
        [JsonProperty(PropertyName = "canFinaliseTempDutyWithAddedTimesheet")]
        public AppFeature CanFinaliseTempDutyWithAddedTimesheet { get; set; }

        [JsonProperty(PropertyName = "canFinaliseTempDutyWithoutAddedTimesheet")]
        public AppFeature CanFinaliseTempDutyWithoutAddedTimesheet { get; set; }

        [JsonProperty(PropertyName = "canUnlockFinalisedTempDuties")]
        public AppFeature CanUnlockFinalisedTempDuties { get; set; }

        [JsonProperty(PropertyName = "canViewFullLocationDetails")]
        public AppFeature CanViewFullLocationDetails { get; set; }

        /// <summary>
        /// Agency timesheets have their own edit-or-confirm and view keys, distinct from the bank
        /// pair declared earlier (canEditAndConfirmBankTimesheets and canViewBankTimesheets). The
        /// agency key says Or and is singular where the bank key says And and is plural, so both
        /// have to be matched exactly as written.
        /// </summary>
        [JsonProperty(PropertyName = "canEditOrConfirmAgencyTimesheet")]
        public AppFeature CanEditOrConfirmAgencyTimesheet { get; set; }

        [JsonProperty(PropertyName = "canViewAgencyTimesheets")]
        public AppFeature CanViewAgencyTimesheets { get; set; }

        [JsonProperty(PropertyName = "canCancelApprovedPersonNonEffectivePeriods")]
        public AppFeature CanCancelApprovedPersonNonEffectivePeriods { get; set; }

        [JsonProperty(PropertyName = "canRemovePersonalAndSharedPatternDuties")]
        public AppFeature CanRemovePersonalAndSharedPatternDuties { get; set; }

        [JsonProperty(PropertyName = "canViewDeniedDutyRequests")]
        public AppFeature CanViewDeniedDutyRequests { get; set; }

        /// <summary>
        /// View and modify rights for unit preferences, like the view and manage rights for trust
        /// preferences just below, arrive as separate keys; the class does not require the view
        /// flag when the modify flag is present.
        /// </summary>
        [JsonProperty(PropertyName = "bankUserCanViewUnitPreferences")]
        public AppFeature BankUserCanViewUnitPreferences { get; set; }

        [JsonProperty(PropertyName = "bankUserCanModifyUnitPreferences")]
        public AppFeature BankUserCanModifyUnitPreferences { get; set; }

        [JsonProperty(PropertyName = "canViewMyBank")]
        public AppFeature CanViewMyBank { get; set; }

        [JsonProperty(PropertyName = "canViewTrustPreferences")]
        public AppFeature CanViewTrustPreferences { get; set; }

        [JsonProperty(PropertyName = "canManageTrustPreferences")]
        public AppFeature CanManageTrustPreferences { get; set; }

        [JsonProperty(PropertyName = "eolWorkerCanCancelDuties")]
        public AppFeature EolWorkerCanCancelDuties { get; set; }

        [JsonProperty(PropertyName = "canEditContactDetails")]
        public AppFeature CanEditContactDetails { get; set; }

        [JsonProperty(PropertyName = "workerCanAcknowledgeCancelledDuties")]
        public AppFeature WorkerCanAcknowledgeCancelledDuties { get; set; }

        [JsonProperty(PropertyName = "canViewCostOnFilledDuty")]
        public AppFeature CanViewCostOnFilledDuty { get; set; }

        /// <summary>
        /// The JSON key uses an underscore ("solveZo_CustomerAdmin") that the C# name drops.
        /// Searching the payload for the property name will not find it, so match on this string
        /// instead.
        /// </summary>
        [JsonProperty(PropertyName = "solveZo_CustomerAdmin")]
        public AppFeature SolveZoCustomerAdmin { get; set; }

        /// <summary>
        /// The wire name is "services_AllocateSolveZo", with an underscore the property name lacks.
        /// </summary>
        [JsonProperty(PropertyName = "services_AllocateSolveZo")]
        public AppFeature ServicesAllocateSolveZo { get; set; }

        /// <summary>
        /// The wire name is "solveZo_PremiumAdmin". The C# name omits the underscore.
        /// </summary>
        [JsonProperty(PropertyName = "solveZo_PremiumAdmin")]
        public AppFeature SolveZoPremiumAdmin { get; set; }

        /// <summary>
        /// The wire name is services_ReferenceData; the C# name omits the underscore, as with
        /// services_CloudStaff further down.
        /// </summary>
        [JsonProperty(PropertyName = "services_ReferenceData")]
        public AppFeature ServicesReferenceData { get; set; }

        [JsonProperty(PropertyName = "vacantAgencyDuties")]
        public AppFeature VacantAgencyDuties { get; set; }

        [JsonProperty(PropertyName = "vacantAgencyDutiesForSubstantiveWorker")]
        public AppFeature VacantAgencyDutiesForSubstantiveWorker { get; set; }

        /// <summary>
        /// The key is loop_CanCreatePage, with an underscore the property name drops; match on this
        /// string when looking for the feature in a payload.
        /// </summary>
        [JsonProperty(PropertyName = "loop_CanCreatePage")]
        public AppFeature LoopCanCreatePage { get; set; }

        [JsonProperty(PropertyName = "loop_CanCreateGroup")]
        public AppFeature LoopCanCreateGroup { get; set; }

        [JsonProperty(PropertyName = "canModifyTimesheetBreaks")]
        public AppFeature CanModifyTimesheetBreaks { get; set; }

        /// <summary>
        /// services_CloudStaff is a separate key from the cloud duty flags declared earlier, such
        /// as canViewCloudStaffDuties; the class keeps them apart and sets neither from the other.
        /// </summary>
        [JsonProperty(PropertyName = "services_CloudStaff")]
        public AppFeature ServicesCloudStaff { get; set; }

        /// <summary>
        /// The key is written eoL_CanViewAnnualLeaveCalendar, with that exact mix of cases, and
        /// that is what Json.NET emits; the property name removes the underscore but keeps the EoL
        /// casing.
        /// </summary>
        [JsonProperty(PropertyName = "eoL_CanViewAnnualLeaveCalendar")]
        public AppFeature EoLCanViewAnnualLeaveCalendar { get; set; }

        /// <summary>
        /// The key is EOL_CanEnterSicknessLeave, upper-case at the start unlike the camel-case keys
        /// above, and Json.NET writes it that way; the property name leaves out the EOL_ prefix
        /// altogether.
        /// </summary>
        [JsonProperty(PropertyName = "EOL_CanEnterSicknessLeave")]
        public AppFeature CanEnterSicknessLeave { get; set; }

        /// <summary>
        /// Here the C# name keeps the underscore (Loop_OrganisationPageAdmin) while the key starts
        /// with lower-case loop_; only the leading letter differs between the two.
        /// </summary>
        [JsonProperty(PropertyName = "loop_OrganisationPageAdmin")]
        public AppFeature Loop_OrganisationPageAdmin { get; set; }

        [JsonProperty(PropertyName = "canAssignOwnOvertime")]
        public AppFeature CanAssignOwnOvertime { get; set; }

        [JsonProperty(PropertyName = "submitPriorityRequest")]
        public AppFeature SubmitPriorityRequest { get; set; }

        [JsonProperty(PropertyName = "showOtherPeoplesGrade")]
        public AppFeature ShowOtherPeoplesGrade { get; set; }

        [JsonProperty(PropertyName = "loop_CanEnterAllowancesInTimesheet")]
        public AppFeature Loop_CanEnterAllowancesInTimesheet { get; set; }

        [JsonProperty(PropertyName = "loop_PayPeriodConfirmation")]
        public AppFeature Loop_PayPeriodConfirmation { get; set; }

        /// <summary>
        /// EOL_CanConfirmPayPeriods has no constructor parameter, so the constructor with
        /// parameters leaves it null; it is filled only by deserialization or by setting the
        /// property after construction. Its key keeps the upper-case EOL_ prefix on output.
        /// </summary>
        [JsonProperty(PropertyName = "EOL_CanConfirmPayPeriods")]
        public AppFeature EOL_CanConfirmPayPeriods { get; set; }

        /// <summary>
        /// Loop_SessionBalances, like the property above, has no constructor parameter and starts
        /// null unless JSON or a setter supplies it. Its key begins with upper-case Loop_, unlike
        /// the lower-case loop_ keys above, and Json.NET writes it with that capital on output.
        /// </summary>
        [JsonProperty(PropertyName = "Loop_SessionBalances")]
        public AppFeature Loop_SessionBalances { get; set; }
    }
}
