/*
 * Gives each configurable setting a numeric identifier, grouped by comment headings into bands for
 * areas such as user accounts, absences, roster analysis, pay extracts, cloud staff and statewide
 * rostering. Only the first two blocks use implicit counting; from the absence block onward every
 * member sets its value explicitly, so a member's number comes from its initializer and not its
 * position. Some bands leave numbers unused, and a few members are declared under one heading but
 * numbered in another range, so a value cannot be inferred from its neighbours or its heading.
 */
namespace Loop.Core.Roster.Enums
{
    /// <summary>
    /// The underlying type is int, so every value from 0 up to the largest, 4206, fits. A cast from
    /// any int succeeds, including unused numbers in the gaps, so Enum.IsDefined is what tells a
    /// declared member from an unlisted number.
    /// </summary>
    public enum HealthRosterSettingType
    {
        /// <summary>
        /// Implicit counting starts at 0 here, so DefaultStartDayOfWeek is 1 and
        /// RunFinalisationInBackground is 13. Inserting a member above GMCNumberCompetenceCode
        /// would push RunFinalisationInBackground to 14, the value NotificationFixedToEmailAddress
        /// sets explicitly; the compiler accepts two names sharing one value without error.
        /// </summary>
        DefaultHealthRosterTraceLevel,
        DefaultStartDayOfWeek,
        DefaultStartDayOfWorkingWeek,
        DefaultWTEHrs,
        DefaultHeadroomPercentage,
        DefaultStructureType,
        DefaultAnalyticsGradeTypeCategory,
        TempStaffInterfaceEventLogging,
        StartOfFinancialYearDate,
        AwardsInterpretationEngineEnabled,
        DefaultContractType,
        DefaultEmployeeType,
        DefaultPayroll,
        RunFinalisationInBackground,
        /// <summary>
        /// The explicit 15 skips 14, which NotificationFixedToEmailAddress takes in the 2300 block.
        /// Counting then resumes from here, so HideBradfordScoreData is 16 and
        /// GDCNumberCompetenceCode is 20.
        /// </summary>
        GMCNumberCompetenceCode = 15,
        HideBradfordScoreData,
        BaseContactType,
        PrimaryPostingDefaultFromCreatePerson,
        TrustIdentifier,
        GDCNumberCompetenceCode,
        AllowBankPostsInSubstantiveUnits,
        AllowAgencyPostsInSubstantiveUnits,
        DefaultTempStaffBookingReasonForTempStaffInSubstantiveUnit,
        EnableCostCentreRestrictions,
        ApplyNegotiatedRateOverride,
        RequiredGradeMandatoryForBank,
        EmailOnBulkExtract,
        HidePAInformation,
        AlternativeQuarterStartOfYearDate,
        BookingReferenceNumberPrefix,
        MaximumNumberOfDaysForBlockRequest,
        TrustNameDisplay,
        InstanceNameVisibility,
        LeadTimeForSendingDutyToAgency,
        MaximumNumberOfPersonDocumentsForUpload, 
        BackgroundTasksNumberOfSlowLanes,
        BackgroundTasksMinPriorityForSlowTasks,
        CustomerCode,
        ShowWeekNumberInRosterAndActivityDiaryViews,
        ContractedTimeCalculationMode,
        AutomaticallyPurgeOptionalVacantDutiesOverWeeks,
        TimesheetFinalizationDisclaimerRequired,
        TimesheetFinalizationDisclaimer,
        TimesheetFinalizationDisclaimerApplication,
        DaysToKeepTestPayFileExtractLogEntries,
        BackgroundTasksNumberOfMediumLanes,
        BackgroundTasksMinPriorityForMediumTasks,
        BackgroundTasksPriorityEscalationPeriod,
        BackgroundTasksDeemedSlowThreshold,
        BackgroundTasksDeemedMediumThreshold,
        AllowAssignOfBankPostsInSubstantiveUnitsOntoBankShifts,
        AllowAssignOfAgencyPostsInSubstantiveUnitsOntoAgencyShifts,
        EnableAlternativeTeams,
        DisplayEarnedColumnInTimesheetBreakdown,
        QualifyingPeriodOfContinuousWorker,
        PermittedBreakOfContinuousWorker,
        ContinuousWorkerPayFlag,
        PreventEditingTimesOfFilledBankDutiesIfWithinSettingValue,
        ExternalHelpUrl,
        AllowLocationsWithDuplicateShortNames,
        RemoveStaffNumberInConfiguredReports,
        AllowDiaryConfigurationsOnUserRoles,
        ReplaceStaffNumberWithAssignmentNumberInAuditTables,
        /// <summary>
        /// Last member of the first implicit run, with value 64. Members appended after it count on
        /// from 65, and 35 more fit before the count reaches 100, where PasswordStrength starts the
        /// next block.
        /// </summary>
        InheritRestOfStandbyDuty,
        
        //User Profile And Login Management
        PasswordStrength = 100,
        /// <summary>
        /// Gets 101 by counting on from PasswordStrength = 100. The run ends at
        /// HideExternalStaffContactDetails with 117, well below the absence band starting at 200.
        /// </summary>
        LoginNameSources,
        LoginNameFormat,
        PasswordSources,
        PasswordFormat,
        FixedPassword,
        RandomPasswordLength,
        MaximumLoginAttempts,
        ChangePasswordRequiredStrengthMessage,
        SMTPFromEmailAccount,
        MandatoryEmailOnUserAccountCreation,
        UserProfileOverrideEnabled,
        ShowNINumber,
        UserProfileManagementViaUnitHierarchy,
        UserChangePasswordActionVisibility,
        ForgottenPasswordResetEnabled,
        MaximumPasswordAgeInDays,
        /// <summary>
        /// Value 117 and the last implicitly numbered member in the enum; every member declared
        /// after this line carries its own initializer.
        /// </summary>
        HideExternalStaffContactDetails,

        //Absence Management (NonEffectives)
        BackstopNonEffectivePeriodReasonName = 200,
        /// <summary>
        /// Each explicit number in this run equals what implicit counting would give, so it changes
        /// no value now. It keeps each value fixed if members here are moved or removed.
        /// </summary>
        StandardDailyNonEffectiveHrs = 201,
        DefaultAnnualLeaveReason = 202,
        DefaultPersonNonEffectiveStartTime = 203,
        DefaultPersonNonEffectiveEndTime = 204,
        LowerEntitlementPercentThreshold = 205,
        UpperEntitlementPercentThreshold = 206,

        /// <summary>
        /// Continues directly from UpperEntitlementPercentThreshold at 206. The blank lines in this
        /// block group members visually and have no effect on their values.
        /// </summary>
        MaximumDaysApartSicknessPeriodsCanBeStitchedTogether = 207,
        MinMinutesForDutyToQualifyForRestWhenCancellingAsResultOfNonEffective = 208,
        SicknessLockoutPeriodDays = 209,

        IncludeRequestedLeaveInAnnualLeaveEntitlementCalculation = 210,

        EnableCostCentreOverride = 211,

        IncludeRequestedLeaveInStudyLeaveEntitlementCalculation = 212,

        SYRIVELRequestedNonProductiveCanOverlapWithDutyAssignments = 213,

        BradfordCalculationMethod = 214,
        BaseEntitlementInDaysLimit = 215,
        BaseEntitlementInHoursLimit = 216,
        DefaultStudyLeaveReason = 217,
        /// <summary>
        /// The absence band jumps from 217 to 220, leaving 218 and 219 without a member.
        /// </summary>
        OnDeletionRemoveLinkedDutyAssignments = 220,
        AdvancedDefaultStartTime = 221,

        BufferTimeBeforeAndAfterUnavailability = 222,
        CreateOpenEndedUnavailabilityEpisode = 223,
        RestrictedUnavailabilityGroupsForStitching = 224,
        DoNotStitchUnavailabilitiesFromExternalSystem = 225,
        AllowPartialFinalisationNonEffectives = 226,
        IncludeZeroHoursEntriesWhenFinalisingNonEffective = 227,
        AllowPartialUnlockingOfNonEffectives = 228,
        NonEffectiveHoursPopulateTimesheetsFromAssignedDutiesForOnlyTheDaysInQuestion = 229,
        IncludeZeroHoursOnPayExtract = 230,
        RestrictEditingUnavailabilityOfEmployeeWithMultiplePostings = 231,
        MandatorySecondarySicknessReason = 232,
        ConsiderEndTimesWhenTakingUnavailabilityTimesFromUnavailabilityReasons = 233,
        DenmarkSensitiveInformation = 234,
        UseContractedTimeWhenOverlappingExistingAssignments = 235,
        ZeroHoursTimesheetsThatOverlapAPublicHoliday = 236,
        ConfigurationMethodContractOnAssignedDuties = 237,
        PreserveOvertimePayTimeWhenEndIsPartOverlappedBySickness = 238,
        DaysToExtendOpenEndedUnavailability = 239,
        DefaultDutyCancelReasonForPreservedLinkedDutyAssignments = 240,
        JuryDutyShortName = 241,
        AllowUnavailabilityWithWorkTimeOver23Hrs59MinsOnTheSameDay = 242,

        //Roster Analyser Parameters & Limits
        IncludeVacantMandatoryDutiesInUnfilledCosts = 300,
        ExcludeDutiesBeforeTodayInUnfilledCosts = 301,
        /// <summary>
        /// The analyser limits mostly come as Red and Yellow pairs on adjacent numbers, here 302
        /// and 303. Each half of a pair is a separate setting identifier with its own value.
        /// </summary>
        RosterAnalyserUnfilledPercentageRed = 302,
        RosterAnalyserUnfilledPercentageYellow = 303,
        RosterAnalyserALActivationLevel = 304,
        RosterAnalyserALLowerLimitPercentageYellow = 305,
        RosterAnalyserALUpperLimitPercentageYellow = 306,
        RosterAnalyserWrongGradeTyeRed = 307,
        RosterAnalyserWrongGradeTyeYellow = 308,
        RosterAnalyserStaffWithRestrictionsPercentageRed = 309,
        RosterAnalyserStaffWithRestrictionsPercentageYellow = 310,
        RosterAnalyserShiftsMissingSkillsRed = 311,
        RosterAnalyserShiftsMissingSkillsYellow = 312,
        RosterAnalyserAdditionalHoursRed = 313,
        RosterAnalyserAdditionalHoursYellow = 314,
        RosterAnalyserBudgetComparisonPercentageRed = 315,
        RosterAnalyserBudgetComparisonPercentageYellow = 316,
        RosterAnalyserRequestsLimitPercentageRed = 317,
        RosterAnalyserRequestsLimitPercentageYellow = 318,
        RosterAnalyserWarningsLimitPercentageRed = 319,
        RosterAnalyserWarningsLimitPercentageYellow = 320,
        RosterAnalyserUnusedHoursPercentageRed = 321,
        RosterAnalyserUnusedHoursPercentageYellow = 322,

        /// <summary>
        /// The analyser numbers jump from 322 to 333, so 323 to 332 have no member; 342 and 343 are
        /// likewise unused before RosterAnalyserAvailableHoursPercentageRed at 344.
        /// </summary>
        RosterAnalyserOverHoursPercentageRed = 333,
        RosterAnalyserOverHoursPercentageYellow = 334,
        RosterAnalyserShiftsWithoutChargeRed = 335,
        RosterAnalyserShiftsWithoutChargeYellow = 336,
        RosterAnalyserNESicknessPercentageLimit = 337,
        RosterAnalyserNEStudyDayPercentageLimit = 338,
        RosterAnalyserNEWorkingDayPercentageLimit = 339,
        RosterAnalyserNEOtherPercentageLimit = 340,
        RosterAnalyserNEParentingPercentageLimit = 341,
        RosterAnalyserAvailableHoursPercentageRed = 344,
        RosterAnalyserAvailableHoursPercentageYellow = 345,
        RosterAnalyserFilledOptionalDutiesRed = 346,
        RosterAnalyserFilledOptionalDutiesYellow = 347,
        RosterAnalyserFilledAdditionalDutiesRed = 348,
        RosterAnalyserFilledAdditionalDutiesYellow = 349,
        RosterAnalyserShowCostings =350,
        /// <summary>
        /// The Red partners of the annual-leave Yellow limits at 305 and 306 sit at 351 and 352, so
        /// a Red and Yellow pair is not always adjacent.
        /// </summary>
        RosterAnalyserALLowerLimitPercentageRed = 351,
        RosterAnalyserALUpperLimitPercentageRed = 352,
        RosterAnalyserNEOverallPercentageRed = 353,
        RosterAnalyserNEOverallPercentageYellow = 354,
        RosterAnalyserShowSkillMix = 355,
        RosterAnalyserShowWrongGradeType = 356,
        RosterAnalyserMinimumShiftLengthIncludingBackToBackDuties = 357,
        RosterAnalyserValidateAnnualLeaveCancelledDutyChecks = 358,
        RosterAnalyserShowDutiesBelowMinimumLength = 359,

        //Staff Request Template Settings and Limits 
        DefaultTemplateRequestPeriodStartOffset = 400,
        DefaultTemplateRequestPeriodEndOffset = 401,
        TemplateOverBudgetLimitPercentageRed = 402,
        TemplateOverBudgetLimitPercentageAmber = 403,
        TemplateUnderBudgetLimitPercentageRed = 404,
        TemplateUnderBudgetLimitPercentageAmber = 405,
        RosterApprovalOffsetWeeks = 406,
        RosterAnalyserRevalidateOnApproval = 407,
        AllowUnapprovedUnavailabilityOnRosterApproval = 408,
        ShowOrgUnitInAssignmentCountPanel = 409,
        CreatePredefinedCallOutsToOnCallShifts = 410,
        CopyShiftsFromTopLevelUnit = 411,
        PreventAssignmentOfDutiesUnavailabilitiesAfterPayPeriodSubmittedFAEnabled = 412,
        /// <summary>
        /// Declared in the 400 block but valued 4206, one past ExternalPartnerCancelDutyReason at
        /// 4205. By number it belongs with the 4200 members, which makes it the largest value in
        /// the enum.
        /// </summary>
        PermanentPoolEnabled = 4206,
        OverrideGradeTypeSortOrder = 414,
        /// <summary>
        /// The template band uses 400 to 412, 414 and 416; 413 and 415 have no member.
        /// </summary>
        RestrictApplyToOptionsWhenAddingOvertimeToAnOnCallDuty = 416,
        //Hours Balance Algorithm Settings
        TimeWindowToSearchPreviousBalancesInYears = 500,
        /// <summary>
        /// The hours-balance settings run consecutively from 500 to 503.
        /// </summary>
        MaximumHoursBalanceCalculationPeriodInWeeks = 501,
        LookBackPeriodToProcessRetrospectiveChangesAgainstContractedHoursPeriods = 502,
        RequestedUnavailabilityHoursNotIncludedInHoursLeftColumns = 503,


        //Auto Roster Control Settings

        AutoRosterContractPercentageForAssessingGlobalPatterns = 600,
        /// <summary>
        /// The auto-roster settings run consecutively from 600 to 603.
        /// </summary>
        AutoRosterAdditionDutyReasonWhenAddingDutiesFromPatterns = 601,
        AutoRosterDutyCancelReasonWhenAddingUnachievableDutiesFromPatterns = 602,
        AutoRosterDutyCancelReasonWhenReplacingStandbyDuties = 603,

        //Estabalishment Count Limits and Settings

        EstablishmentOverEstablishedPercentageRed = 700,
        EstablishmentOverEstablishedPercentageAmber = 701,
        EstablishmentUnderEstablishedPercentageRed = 702,
        EstablishmentUnderEstablishedPercentageAmber = 703,
        /// <summary>
        /// Starts a separate run of four costing defaults at 800 under the establishment heading,
        /// after the establishment limits at 700 to 703.
        /// </summary>
        DefaultBankEnterpriseContractForCosting = 800,
        DefaultAgencyEnterpriseContractForCosting = 801,
        DefaultBankGradeForCosting = 802,
        DefaultAgencyGradeForCosting = 803,

        //Planner related Settings 
        //900 - 1000
        DefaultAdditionalDutyReason = 900,
        DefaultCancelDutyReasonWhenReplacingStandbyDuties = 901,
        StandbyDutyReplacementBuffer = 902,
        CancelStandbyDutiesWhenReplaced = 903,
        ShowHoursDissectionType = 904,
        MinimumSplitMinutes = 905,
        DefaultCancelDutyReasonWhenDemandPatternAssignmentsAreChanged = 906,
        CreateStandbyDutiesOnCancelledDemandWhenDemandPatternAssignmentsAreChanged = 907,
        SplitDemandWhenAdjustingTimesByDefault = 908,
        ShowActivityDemandByLocationType = 909,
        CreateAdditionalDutyRedeployReason = 910,
        DefaultCancelDutyReasonForRedeployment = 911,
        ShowActivityDemandByActivityType = 912,
        DefaultEnterpriseContractForPACalculation = 913,
        DefaultResetToUnitDutyReason = 914,
        /// <summary>
        /// 915 is unused; the planner band runs from 900 to 914 and then 916.
        /// </summary>
        IncludeCancelledDutiesWhenCreatingPatternFromRoster = 916,

        //Temp Staff Interface Configuration 
        //1000 - 1100

        AdditionalDutyReasonForTempStaffInterface = 1000,
        DutyChangeReasonForTempStaffInterface = 1001,
        ResourceRequirementNameForTempStaffInterface = 1002,
        ConfirmRequiredOnTempStaffBooking = 1003,
        InformRequiredOnTempStaffBooking = 1004,
        DefaultPrisaRiaBankEnterpriseContractForTempStaffInterface = 1005,
        DefaultPrisaRiaAgencyEnterpriseContractForTempStaffInterface = 1006,
        DefaultPrisaRiaBankOrgUnitForTempStaffInterface = 1007,
        DefaultPrisaRiaAgencyOrgUnitForTempStaffInterface = 1008,
        DefaultBankOrgUnitForCreatingPostsForTempStaffInterface = 1009,
        AutomationMismatchingNINumbers = 1010,
        AutomationMismatchingNames = 1011,
        AutomationMismatchingDOBs = 1012,
        AutomationReplaceableTempStaffNumbers = 1013,
        AutomationMismatchingEmployeeType = 1014,
        AutomationMismatchingPublicHolidayPaymentPreferences = 1015,
        AutomationMismatchingDateJoined = 1016,
        AutomationMismatchingAssignmentDates = 1017,
        AutomationMismatchingPrimaryAssignmentFlag = 1018,
        AssignmentSafeMatchOnAssignmentNumber = 1019,
        /// <summary>
        /// 1020 is skipped here but taken further down by MinAnnualLeaveLengthNeedingAdjacentRest,
        /// so values in this band do not ascend in declaration order.
        /// </summary>
        AllowAssignmentChangesThatAffectFinalisedData = 1021,
        UseAndSetAttendanceSupplierExternalReference = 1022,
        AutomationLeaversFromAssignmentData = 1023,
        PrimaryAssignmentWillTriggerChanges = 1024,
        AlwaysCreateAPostingWorkingRestrictionSet = 1025,
        AutomationOfMismatchingWTDOptOut = 1027,
        IgnoreHistoricAssignmentChangesUsingCutOff = 1028,
        UseEffectiveToWhenEvaluateGatewayChange = 1029,
        GatewayRehireOption = 1031,
        RetrospectiveReassignmentsTriggerRetroPay = 1032,
        GatewayUpdateUserAccountStatusWhenLeavingOrRehiring = 1033,
        RelegatedProcessingForHeavyBatchesMaximumConsecutiveTasks = 1034,
        RelegatedProcessingForHeavyBatchesSchedulingPeriodLengthMinutes = 1035,

        AutomationOfESRGOGradeStepIntoPayScalePoints = 1036,
        RecordToTheActionLogDecisionDetailOfAnAutomatedGateway = 1037,

        /// <summary>
        /// Fills 1020, left open above. Every number in the 1000 band is still used at most once
        /// despite the out-of-order listing.
        /// </summary>
        MinAnnualLeaveLengthNeedingAdjacentRest = 1020,
        /// <summary>
        /// Takes 1038, the next number after RecordToTheActionLogDecisionDetailOfAnAutomatedGateway
        /// at 1037, even though it is listed between two members that fill earlier gaps.
        /// </summary>
        MaxShiftsPerWeekIncludeOnCallShifts = 1038,
        /// <summary>
        /// Fills 1030, between UseEffectiveToWhenEvaluateGatewayChange at 1029 and
        /// GatewayRehireOption at 1031. 1026 remains the only unused number from 1000 to 1038.
        /// </summary>
        DefaultAgencyOrgUnitForCreatingPostsForTempStaffInterface = 1030,


        //PrisaRia Web Timesheets

        EOLHIstoricPayPeriodWeeksToDisplay = 1100,
        EOLDeclineDutyCancellationReason = 1101,
        EOLRuleBreakageMessageForBookingBankDuty = 1102,          
        EOLViewBankTimesheetsConfirmDisclamer = 1103,
        EOLWebTimesheetsHistoricalWeeksLimit = 1104, 
        EOLViewAnnualLeaveInDays = 1105,
        EOLWebTimesheetAdditionalDutyReason = 1106,
        EOLPercentOfStaffOnLeaveConsideredHigh = 1107,
        EOLViewBankShiftsNumberOfWeeksToDisplay = 1108 ,
        EOLRosteredDutiesEditableAndRemovableInWebTimesheets = 1109,
        EOLAgencyDirectBookingsLeadTimeHrs = 1110,
        /// <summary>
        /// 1111 and 1112 have no member; the web-timesheet band continues from 1113 to 1134.
        /// </summary>
        EOLUseDefaultCallOutRateAndReason = 1113,
        EOLRosterViewToDisplayCalendarMonths = 1114,
        EOLExpressInterestLeadTime = 1115,
        EOLBankDirectBookingsLeadTime = 1116,
        EOLSubstantiveDirectBookingsLeadTime = 1117,
        EOLViewDutiesWithExpressionOfInterestNumberOfWeeksToDisplay = 1118,
        EOLViewUnfilledBlockDutiesQualifyingRange = 1119,
        EOLAlternativeLoginPage = 1120,
        EOLListOnlyMatchingDutiesBelongingToSameTrustAsSubstantivePosting = 1121,
        EOLHistoricalPayPeriodsToConfirm = 1122,
        EOLCurrentPayPeriodsToConfirm = 1123,
        EOLPayPeriodConfirmedUserMessage = 1124,
        EOLMatchingLogicConsidersBankResourcePoolOfTheUnfilledDuty = 1125,
        EOLCloudStaffDirectBookingsLeadTimeHrs = 1126,
        EOLViewWeekNumbers = 1127,
        EOLTimeToPublishRoster = 1128,
        EOLDaysBeforeDutyStartToAllowRequestsMatchingOnFallbackGrade = 1129,
        EOLDefaultDutyCancelReasonForPersonalPatternDutyAssignmentFromAutoRoster = 1130,
        EOLDaysBeforeDutyStartToRestrictCancellation = 1131,
        EOLHoursBeforeDutyStartToInformAboutDisciplinaryProcessPriorCancellation = 1132,
        EOLShowStaffNumberInMyProfile = 1133,
        EOLRequirePostingForRequestUnavailability = 1134,
        
        //Pay Management Related Settings Level 3 Generic Administration
        //1200
        AssignAdvancedOvertime = 1200,
        AllowRequestsOverRosterDemand = 1201,
        RequestOverDemandAdditionalDutyReason = 1202,
        ActivityViewsTimePeriodSpanBuffer = 1203,
        AllowOvertimeOverShiftDuration = 1204,
        EnableCostCentreOverridesOnCallOuts = 1205,
        EnableDutyAssignmentGradeOverride = 1206,
        EnableVisibilityOfCancelledExternalAndCasualDutiesOnDiary = 1207,
        AdjustPayForClockChanges = 1208,
        AllowActivitiesToSpanTimePeriods = 1209,
        MaxMinutesBetweenDutiesForBackToBack = 1210,
        AllowHoursBasedAllowanceOverShiftDuration = 1211,
        /// <summary>
        /// 1212 has no member; the allowance settings continue at 1213 through 1215.
        /// </summary>
        AllowHoursBasedAllowanceOverOnCallDuration = 1213,
        AllowHoursBasedAllowanceOverDODuration = 1214,
        AllowHoursBasedAllowanceOverADODuration = 1215,
        AllowOverlappingOnCallToBeAdjusted = 1216,
        DefaultCancelReasonWhenOverlappedOnCallIsCancelled = 1217,
        OvertimeBreakdownInDutyAssignmentTooltip = 1218,
        AllowCallOutToBeAssignedInFuture = 1219,
        AllowManualOvertimeOnCallOutDutyAssignments = 1220,
        EnableCallOutsAsIndividualDutyAssignment = 1221,
        DefaultTimeVarianceForSearchForAlternateDutiesPeriodStartAndEndTimes = 1222,
        MaxInChargeAllowancesPerDuty = 1223,
        EnableAllowancesDependantOnOvertime = 1224,
        DutyRedeploymentWithActualRest = 1225,
        DefaultCancelReasonWhenOverlappedCallOutsCancelled = 1226,
        BackToBackDutiesCheckPeriodLength = 1227,
        FinalisationLocksRosterForNewDuties = 1228,

        //Admin Staff Analysis Enquiry Pages
        //1300
        MaxRowsReturned = 1300,
        MaxDaysDurationForLessThan10UnitsSearchCriteria = 1301,
        MaxDaysDurationForLessThan50UnitsSearchCriteria = 1302,
        MaxDaysDurationForLessThan100UnitsSearchCriteria = 1303,
        MaxDaysDurationForGreaterThan100UnitsSearchCriteria = 1304,
        PerformSearchByContainedCharacters = 1305,
        //Staff Analysis Enquiry and Service Cost Estimation Levels
        //1400
        StaffUtilisationUnderUtilisationPercentageGreen = 1400,
        StaffUtilisationOverUtilisationPercentageRed = 1401,
        TotalTempStaffOverThresholdPercentage = 1402,

        PatientNumberEntryPeriodBuffer = 1403,
        SunburstAMTimePeriodStart = 1404,
        SunburstPMTimePeriodStart = 1405,
        SunburstNightTimePeriodStart = 1406,
        ReferenceSiteForHospitalLevelUnitInTheSunburst = 1407,

        //Staff Analysis Enquiry and Service Cost Estimation Levels
        //1400 continued
        StaffUtilisationOverUtilisationPercentageAmber = 1409,

        /// <summary>
        /// The 1400 band is split across two headings; 1408 has no member, and
        /// StaffUtilisationOverUtilisationPercentageAmber above takes 1409.
        /// </summary>
        AutoUpdatePredictedCensusPeriod = 1410,
        PatientCensusPeriodOverlapBuffer = 1411,
        DutyAssignmentFinalisationBuffer = 1412,
        DayTimePeriodStart = 1413,
        NightTimePeriodStart = 1414,

        //Third Party API Settings
        //1500 - 1600
        PrisaRiaInterfaceEnabled = 1500,
        PrisaRiaURLForDirectBook = 1501,

        /// <summary>
        /// The only member at 1600; it is declared under the third-party API heading, whose comment
        /// gives 1500 to 1600 as the range.
        /// </summary>
        LongTermAbsentLength = 1600,

        //EJP Next Generation Specific Settings
        EjpSecondaryEmployerNonEffectiveReason = 1700,
        EjpAtcNonEffectiveReason = 1701,
        
        //Third Party file interface 
        //2000 - 2100

        RetrospectivePayExtractionEnabled = 2000,
        RestrictExtractBatchesByOwningOrgUnit = 2001,
        SYRIVELTestExtractFinalisationUnitsBatchSize = 2002,
        SYRIVELPartialRollbackMaximumAssignmentsPerRun = 2003,
        SYRIVELPartialRollbackExtract = 2004,
        DefaultFinalisationDatesForPreviousCalendarPeriod = 2005,
        RecordTimesheetEntryBreakdownsOnUnlock = 2006,
        AllowTemporaryPayPeriodLocking = 2007,
        NumberOfHoursPayPeriodLockToBeActive = 2008,
        RetrospectiveUserEntryWindow = 2009,

        SYRIVELHistoricalExtractMaximumAssignments = 2010,
        ActivateInLinePayChecker = 2011,
        SYRIVELIndividualPayInAdvanceExtractMaximumAssignments = 2012,
        AdvancedPayExtractTriggersOnRosterApproval = 2013,
        DeltaPayExtractsTriggeringFollowingAdvancedPayExtract = 2014,
        AutomatedFinalisedPayExtract = 2015,
        AutomatedRetrospectivePayExtract = 2016,
        DeltaExtractFuturePeriodsToProcess = 2017,
        CostCentreNotRequiredForAdvancedGenericExtractType = 2018,
        AutoTempLockPayPeriodForAllExtractTypes = 2019,
        ProcessAdvancedEarnedAccrualEngine = 2020,

        UseExtractDataLoadOptimisations = 2021,
        CheckForOrgUnitExternalReference = 2022,

        //Earned Accrual Engine
        //2100

        ADOEarnedAccrualsEnabled = 2100,
        AllowAggregatedEarnedAccruals = 2101,

        EarnedAccrualsCanExpire = 2102,
        EarnedAccrualsAccruedByPersonEmployment=2103,
        ConstrainEarnedAccrualTypesToCalendarYear = 2104,
        EarnedAccrualBalanceRefreshEnabled = 2105,

        //Extract Loader Thresholds
        //2200
        AutoFinaliseShiftsIfTimesAreWithinTolerances = 2200,

        //Duty Exchange Level Settings
        //2300
        AllowRedeployBank = 2300,
        AllowRedeployAgency = 2301,
        RedeploySendToBankReason = 2302,
        RedeploySendToAgencyReason = 2303,
        MinimumRedeployOverlapPercentage = 2304,
        MinimumMinutesToQualifyForRedeploymentToCombinedDuty = 2305,
        /// <summary>
        /// Declared among the duty-exchange members but valued 14, the number left free in the
        /// first block between RunFinalisationInBackground at 13 and GMCNumberCompetenceCode at 15.
        /// </summary>
        NotificationFixedToEmailAddress = 14,
        /// <summary>
        /// Starts a run of notification and SMS settings at 2400 that continues to 2411 under the
        /// duty-exchange heading.
        /// </summary>
        NotificationFixedToSmsTelephoneNumber = 2400,
        AssignmentMechanismsHavingBookingConfirmations = 2401,
        SMSDoNotDisturbEnabled = 2402,
        SMSDoNotDisturbStartTime = 2403,
        SMSDoNotDisturbEndTime = 2404,
        SMSBookingUnsuccessfulAddsAvailability = 2405,
        SMSDirectBookingsLeadTime = 2406,
        DuplicatedNiNumberNotificationFixedToEmailAddress = 2407 ,
        SMSDefaultSite = 2408 ,

        StudyDayAdvancedNotice = 2409,
        PartialRosterApprovalAdvancedNotice = 2410,
        FullRosterApprovalAdvancedNotice = 2411,
        //Hare Engine Set
        //2600

        HAREEnabled = 2600,
        DefaultAwardInterpretationPeriod = 2601,
        AdvancedRulesEnabled = 2602,
        AwardInterpretationRunBatchSize = 2603,
        AwardInterpretationLagTimeInSeconds = 2604,
        AwardFuturePeriods = 2605,
        AwardRuleMaintenanceMode = 2606, 
        BackgroundAwardInterpretationMode = 2607,
        AwardOnFinalisationAndUnfinalisation = 2608,
        StartDayOfPayWeek = 2609,
        AwardImmediately = 2610,
        RelockHareUnlockedAssignments = 2611,
        SaveAwardRunTraceToFile = 2612,
        //Roster Snapshot line settings
        //2700

        EnableRosterSnapshot = 2700,

        //SwapsWorkflowAndApprovalSettings
        //2800
        ApprovalDeadlineBeforeSwapsExpiry = 2800,
        SwapsExpiryWarningWindow = 2801,
        DoNotAlterStaffLeaguesOnSwapsOrRedeployments = 2802,
        DefaultDutyCancelReasonForSwaps = 2803,

        /// <summary>
        /// The only member valued between DefaultDutyCancelReasonForSwaps at 2803 and the
        /// cloud-staff band at 3501.
        /// </summary>
        SYRIVELSpecificFeaturesEnabled = 3000,


        //Cloud Staff
        //3500
        EnableAutocascadeOfBankDutiesToCloudStaff = 3501,
        /// <summary>
        /// The cloud-staff band begins at 3501 rather than 3500, so this member is 3502.
        /// </summary>
        LeadTimeForSendingDutyToCloudStaff = 3502,
        
        CloudStaffDefaultEnterpriseWorkContract = 3503,
        CloudStaffDefaultOrgUnit = 3504,

        DefaultOptOutLeaveReason = 3505,
        CloudStaffForeignWorkerEmployeeType = 3506,
        
        /// <summary>
        /// 3507 has no member; the cloud-staff run continues from 3508 to 3512.
        /// </summary>
        CloudStaffUnavailabilityReason = 3508,
        CloudStaffNumberOfRetriesForFile = 3509,
        CloudStaffInitialTimeBetweenRetries = 3510,
        CloudStaffUnsuccessfulDirectBookingCleanupDelay = 3511,
        RequiredAssignmentNumberToBookCloudStaffDuty = 3512,

        //Inter trust Shift Share Opt In functionality
        BankDutiesToOptInToCloudStaff = 3513,
        CloudStaffHomeTrustPayrollModel = 3514,
        /// <summary>
        /// 3515 has no member, between CloudStaffHomeTrustPayrollModel at 3514 and this member at
        /// 3516.
        /// </summary>
        CloudStaffWorkingPayroll = 3516,
        CloudStaffHomePayroll = 3517,
        WeeksWorkedAsBankToOptInOnCollaborativeBank = 3518,
        EnableLocalCloudStaffBooking = 3519,
        RequiredCloudStaffOptOutFromBankOffice = 3520,

        //Cloud Staff Files Sync and Upload
        //3600
        CloudStaffSyncLatestSequenceNumber = 3601,
        CloudStaffFilesSyncLatestSequenceNumber = 3602,
        CloudStaffDutyAssignmentsSyncLatestSequenceNumber = 3603,
        CloudStaffUnavailabilitiesSyncLatestSequenceNumber = 3604,
        MaximumSizeOfPersonDocumentForUpload = 3605,
        /// <summary>
        /// Jumps from 3605 to 3620, outside the consecutive file-sync run that starts at 3601.
        /// </summary>
        AllowUnavailabilityForASinglePersonEmployment = 3620,

        // Automatic Program Configuration
        //3700
        AssigningOvertimeControlledByClockTimes = 3700,
        AutomaticAssigningTimeclocksIdentifiers = 3701,
        
        //Gateway Set = 3800 - 3900
        GatewayCanMatchDutyToAllPostingTypes = 3800,
        MatchLocalDutyToBankPosting = 3801,
        MatchLocalDutyToAgencyPosting = 3802,
        MatchBankDutyToAgencyPosting = 3803,
        MatchAgencyDutyToBankPosting = 3804,
        /// <summary>
        /// Numbered in the gateway band at 3805, apart from the web-timesheet members at 1100 to
        /// 1134 that share its prefix.
        /// </summary>
        EOLUseDefaultOvertimeReason = 3805,
        PlannerDefaultAdditionalDutyReasonWhenCancellingActivity = 3806,
        PlannerDefaultAdditionalDutyReasonWhenCancellingDuty = 3807,
        PlannerDefaultAdditionalDutyReasonWhenRemovingPersonFromDuty = 3808,
        
        AllowESRGOLastWorkingDayToCloseAPosting = 3809,
        /// <summary>
        /// The only member in the 3900s, after the gateway band's 3800 to 3809.
        /// </summary>
        CloudStaffPrisaRiaUnavailabilityReason = 3901,


        //Statewide rostering rules
        //4000
        StartingDateForStatewideRostering = 4000,
        NewSouthWalesUnavailabilityReason = 4001,
        StatewideRosteringCancelDutyReason = 4002,
        StatewideRosteringNoResponseTreshold = 4003,
        StatewideRosteringDefaultExternalAssignmentsGrade = 4004,
        StatewideRosteringDefaultEnterpriseWorkContract = 4005,
        CancelDutiesWithStatewideRosteringViolations = 4006,
        StatewideRosteringHomeInstancePersonAttribute = 4007,
        StatewideRosteringDefaultOrgUnit = 4008,

        //User Interface Setting
        //4100
        ViewMorningTimePeriodStart = 4100,
        ViewEveningTimePeriodStart = 4101,
        ViewNightTimePeriodStart = 4102,
        RosterSortOrderBasedOnKnownAs = 4103,

        //Rosters and Inter Trust Shift Sharing Settings via Personal Page
        //4200
        DutiesSharedWithInteroperabilityPlatform = 4200,
        DefaultBankOrgUnitForInteroperabilityPlatform = 4201,
        DefaultBankEnterpriseContractForInteroperabilityPlatform = 4202,
        DefaultAgencyOrgUnitForInteroperabilityPlatform = 4203,
        DefaultAgencyEnterpriseContractForInteroperabilityPlatform = 4204,
        /// <summary>
        /// The highest value declared under this heading. PermanentPoolEnabled, declared in the 400
        /// block, takes the next number, 4206.
        /// </summary>
        ExternalPartnerCancelDutyReason = 4205,

    }
}
