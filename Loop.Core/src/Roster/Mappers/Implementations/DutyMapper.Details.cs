/*
 * Fills in roster items once their detailed data has been fetched, copying fields from detail
 * objects onto duty and non-effective models and deriving the display flags, times and text that
 * go with them. Each mapping method changes the passed item in place and returns it, and it marks
 * the item as loaded. It uses the injected mappers for notes, allowances, overtime, pay flags,
 * locations and icons, and the localization service for labels. AddNonEffectiveMultiDays expands
 * non-effective items that span several dates by appending one copy per extra day to the same
 * list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Loop.Core.Abstractions;
using Loop.Core.Features;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.HealthRoster;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Services;
using Loop.Core.Roster.Utilities;
using Loop.Core.Utilities;
using AppFeatures = Loop.Core.Features.AppFeatures;
using DutyNote = Loop.Core.Roster.Models.Duties.DutyNote;

namespace Loop.Core.Roster.Mappers.Implementations;

public partial class DutyMapper : IDutyMapper
{
    /// <summary>
    /// Works only when the item is a DutyModel and details are present; otherwise it returns the
    /// item cast to AssignedDutyForPerson, which is null when the item is not one. The flags read
    /// later (timesheet, pay period confirmation, toggles, settings) only affect visibility, button
    /// text and location handling.
    /// </summary>
    public IRosterItem MapAssignedDutyDetails(IRosterItem rosterItem, AssignedDutyDetails assignedDutyDetails,
                                              AppFeatures appFeatures, HealthRosterSettings? healthRosterSettings = null, List<FeatureToggle>? featureToggles = null, string? packageName = null, bool isTimesheet = false, bool isPayPeriodConfirmation = false)
    {
        // A null appFeatures or a null session balances entry gives false, which later hides the
        // PA value.
        var isSBEnabled = appFeatures?.Loop_SessionBalances?.IsEnabled == true;
        if (rosterItem is DutyModel duty && assignedDutyDetails != null)
        {
            // A failed parse leaves each enum at its zero value, so unknown strings silently map
            // to that value rather than raising an error.
            Enum.TryParse(assignedDutyDetails.FulfilmentType, out FulfillmentType fulfilmentTypeEnum);
            Enum.TryParse(assignedDutyDetails.AssignmentConfimationState, out AssignmentConfirmationState assignmentConfirmationStateEnum);
            Enum.TryParse(assignedDutyDetails.TimesheetPayrolState, out TimesheetPayrollState timesheetPayrollStateEnum);

            // A blank or missing payroll state is forced to Unknown instead of keeping whatever
            // the failed parse left.
            if (string.IsNullOrWhiteSpace(assignedDutyDetails.TimesheetPayrolState))
            {
                timesheetPayrollStateEnum = TimesheetPayrollState.Unknown;
            }

            duty.DetailsLoaded = true;
            duty.PayGradeOverride = assignedDutyDetails.GradeOverride;
            duty.HasGradeOverride = !string.IsNullOrWhiteSpace(assignedDutyDetails.GradeOverride);
            duty.OwningUnitShortName = assignedDutyDetails.OwningUnitShortName;
            duty.WorkTime = _rosterCommonMapper.FormatTimeDuration(assignedDutyDetails.WorkTime);
            duty.HasWorkTime = !string.IsNullOrWhiteSpace(duty.WorkTime);
            duty.AssignmentNo = assignedDutyDetails.AssignmentNumber;
            duty.HasAssignmentNo = !string.IsNullOrWhiteSpace(duty.AssignmentNo);
            duty.RestTime = "(" + _rosterCommonMapper.FormatTimeDuration(assignedDutyDetails.RestTime) + ")";
            // A null RestTime gives zero minutes here.
            duty.RestTimeInMinutes = assignedDutyDetails.RestTime.GetValueOrDefault();
            duty.HasRestTime = !string.IsNullOrWhiteSpace(duty.RestTime);
            // Missing planned times become DateTime.MinValue and a missing in-charge flag becomes
            // false.
            duty.PlannedStartTime = assignedDutyDetails.PlannedStart.GetValueOrDefault();
            duty.PlannedEndTime = assignedDutyDetails.PlannedEnd.GetValueOrDefault();
            duty.InCharge = assignedDutyDetails.IsInCharge.GetValueOrDefault();
            duty.PayrollState = assignedDutyDetails.TimesheetPayrolState;
            duty.FulfillmentType = fulfilmentTypeEnum;
            duty.TimeshetPayrollState = timesheetPayrollStateEnum;
            duty.IsBankDuty = fulfilmentTypeEnum == FulfillmentType.Bank;
            duty.IsAgencyDuty = fulfilmentTypeEnum == FulfillmentType.Agency;
            duty.BankBookingReference = assignedDutyDetails.BankBookingReferenceNumber;
            // The reference text is built for every duty, but only bank duties with a non-blank
            // reference set HasBankBookingReference below.
            duty.RefNumber = _localizationService.Translate("BankDutyRef")
                             + assignedDutyDetails.BankBookingReferenceNumber;
            duty.HasBankBookingReference = duty.IsBankDuty
                                           && !string.IsNullOrWhiteSpace(assignedDutyDetails
                                                                             .BankBookingReferenceNumber);
            duty.AssignmentConfirmationState = assignmentConfirmationStateEnum;
            duty.UnitBankNote = assignedDutyDetails.UnitBankNote;
            duty.HasChangedPostRosterApproval = assignedDutyDetails.ChangedPostRosterApproval.GetValueOrDefault();
            duty.HasActiveSwapRequest = assignedDutyDetails.HasActiveSwapRequest.GetValueOrDefault();
            duty.RosterWardDifferentFromHomeWard = assignedDutyDetails.DifferentFromHomeWard.GetValueOrDefault();
            duty.IsRequest = assignedDutyDetails.HasRequest.GetValueOrDefault();
            // A null or DateTime.MinValue cancellation date gives an empty string; any other date
            // is formatted as a long date in the current culture.
            duty.CancelledOn = assignedDutyDetails.CancelledOn.GetValueOrDefault() == DateTime.MinValue
                ? string.Empty
                : (assignedDutyDetails.CancelledOn.GetValueOrDefault()).ToLongDateString();
            duty.CancelReason = assignedDutyDetails.CancelReason;
            duty.CancelledLeadTime = assignedDutyDetails.LeadTime;
            duty.IsPartOfBlock = assignedDutyDetails.IsPartOfBlock.GetValueOrDefault();
            duty.Notes = new ObservableCollection<DutyNote>(
                _dutyNoteMapper.MapDutyNotes(assignedDutyDetails.Notes, assignedDutyDetails.RequestNotes));
            // Notes count as present if the mapped notes are non-empty or the raw request notes
            // contain anything.
            duty.HasNotes = duty.Notes?.Any() == true || assignedDutyDetails.RequestNotes.Any();
            duty.ActivityNotes = new ObservableCollection<DutyNote>(
                _dutyNoteMapper.MapDutyNotes(assignedDutyDetails?.ActivityDetails?.Notes));
            duty.HasActivityNotes = duty?.ActivityNotes?.Any() == true;
            // The duration is null when ActivityDetails or either actual time is missing, and null
            // compares as not greater than zero, so every activity field below becomes empty in
            // that case.
            var activityDuration = assignedDutyDetails?.ActivityDetails?.ActualEnd - assignedDutyDetails?.ActivityDetails?.ActualStart;
            // Example: actual start 09:15 and end 10:45 give "09:15 - 10:45 " followed by the
            // helper's text for 90 minutes. TimeOfDay is a TimeSpan, so the colon must be escaped
            // in its format string, unlike the "HH:mm" DateTime formats below.
            duty.ActivityTimes = activityDuration > TimeSpan.Zero ? 
                assignedDutyDetails?.ActivityDetails?.ActualStart?.TimeOfDay.ToString("hh\\:mm") + " - "
                                                                  + assignedDutyDetails?.ActivityDetails?.ActualEnd
                                                                    ?.TimeOfDay.ToString("hh\\:mm") + " "
                                                                  + $"{DateTimeHelpers.MinutesAsTimeString((int)activityDuration.Value.TotalMinutes)}"
                : string.Empty;
            duty.ActivityStartTime = activityDuration > TimeSpan.Zero ? assignedDutyDetails?.ActivityDetails?.ActualStart?.ToString("HH:mm") : string.Empty;
            duty.ActivityEndTime = activityDuration > TimeSpan.Zero ? assignedDutyDetails?.ActivityDetails?.ActualEnd?.ToString("HH:mm") : string.Empty;
            // The cast to int drops partial minutes, so 90.7 minutes is shown as 90.
            duty.ActivityDurationTime = activityDuration > TimeSpan.Zero ? $"{DateTimeHelpers.MinutesAsTimeString((int)activityDuration.Value.TotalMinutes)}": string.Empty;
            duty.HasActivityTimes = !string.IsNullOrWhiteSpace(duty?.ActivityTimes);
            duty.Allowances = new ObservableCollection<AllowanceModel>(
                _dutyAllowanceMapper.MapAllowances(assignedDutyDetails.Allowances));
            duty.HasAllowances = duty.Allowances?.Any() == true;
            duty.Overtime = new ObservableCollection<OvertimeModel>(
                _dutyOvertimeMapper.MapOvertime(assignedDutyDetails.Overtimes));
            duty.HasOvertime = duty.Overtime?.Any() == true;
            duty.PayFlags = new ObservableCollection<PayFlag>(
                _dutyPayFlagMapper.MapPayFlags(assignedDutyDetails.PayFlags));
            duty.HasPayFlags = duty.PayFlags?.Any() == true;
            // A null list of rest periods becomes an empty collection, so the checks below never
            // see null.
            duty.RestPeriods =
                new ObservableCollection<RestPeriod>(assignedDutyDetails.RestPeriods ?? new List<RestPeriod>());
            // With rest periods, both first-period times come from the first entry; with none but
            // a rest time, only the start is set, taken from the duty's own start, and the end
            // time is left as it was.
            if (duty.RestPeriods?.Any() == true)
            {
                duty.FirstRestPeriodStartTime = duty.RestPeriods?.FirstOrDefault()?.StartTime?.ToString("HH:mm");
                duty.FirstRestPeriodEndTime = duty.RestPeriods?.FirstOrDefault()?.EndTime?.ToString("HH:mm");
            }
            else if (duty.HasRestTime)
            {
                duty.FirstRestPeriodStartTime = duty.StartDate.ToString("HH:mm");
            }

            duty.IsSwapped = assignedDutyDetails.IsSwapped.GetValueOrDefault();

            // Removal is never offered for cancelled assignments; otherwise it needs either a
            // request or the pattern check.
            duty.CanRequestBeRemoved = rosterItem.RosterItemType != RosterItemType.CancelledAssignment &&
                (duty.IsRequest || CreatedFromPatterns(assignedDutyDetails.RosterPatternName, appFeatures));

            duty.CanAddTimesheet = AddTimesheetEnabled(rosterItem, assignedDutyDetails, fulfilmentTypeEnum, appFeatures);

            // Request duties have all location and unit display cleared; other duties get their
            // unit and mapped location details.
            if (duty.IsRequestDuty)
            {
                duty.HasLocation = false;
                duty.CanViewFullLocationDetails = false;
                duty.CanViewFullAddress = false;
                duty.CanViewAddressLines = false;
                duty.RosterLocationDetails = null;
                duty.IsAssignmentUnitVisible = false;
            }
            else
            {
                duty.AssignmentUnit = assignedDutyDetails.AssignmentUnitShortName;
                duty.IsAssignmentUnitVisible = true;
                duty.RosterLocationDetails = _dutyLocationMapper.MapRosterLocationDetails(assignedDutyDetails.LocationDetails);
            }

            // Only the two confirmed states switch the button to "modify"; every other state,
            // including a failed parse, keeps the "add" text.
            if (assignmentConfirmationStateEnum == AssignmentConfirmationState.EmployeeConfirmed || assignmentConfirmationStateEnum == AssignmentConfirmationState.BankConfirmed)
            {
                duty.AddTimesheetBtnText = _localizationService.Translate("ModifyTimesheet");
                duty.TimesheetBtnAutomationName = AutomationProperties.ModifyTimesheetBtn;
            }
            else
            {
                duty.AddTimesheetBtnText = _localizationService.Translate("AddTimesheet");
                duty.TimesheetBtnAutomationName = AutomationProperties.AddTimesheetBtn;
            }

            // Only a true value is written; false or null leaves IsDetached as it already was.
            if (assignedDutyDetails.IsDetached == true)
            {
                duty.IsDetached = true;
            }

            // IsTimesheet must be set before the two combined rest-time flags, which read it.
            duty.IsTimesheet = isTimesheet;
            duty.HasRestTimeAndIsTimesheet = duty.HasRestTime && duty.IsTimesheet;
            duty.HasRestTimeAndIsNotTimesheet = duty.HasRestTime && !duty.IsTimesheet;
            duty.IsOvertimeVisible = duty.HasOvertime;
            // This runs after overtime and the other flags above are filled in, so it sees this
            // call's values.
            duty.IsOvertimeAndAllowancesReasonVisible = SetOvertimeAndAllowancesReasonVisibility(isTimesheet, duty, featureToggles, healthRosterSettings, packageName);
            _iconMapper.SetDutyIcons(duty);
            if (isPayPeriodConfirmation)
            {
                // Location details are adjusted from app features only for pay period
                // confirmation; the cast refers to the same object as duty.
                _rosterItemAppFeatureService.SetLocationDetailsBasedOnAppFeatures((DutyModel)rosterItem, appFeatures);
            }

            duty.IsPAValueVisible = isSBEnabled;
            // The value is rounded to three decimals and formatted in the current culture, e.g.
            // 1.23456 becomes "1.235" followed by the translated PA label.
            duty.PAValue = string.Format("{0} {1}", Math.Round(assignedDutyDetails.PAValue, 3), _localizationService.Translate("PA"));
            duty.CallOutTypeID = assignedDutyDetails.CallOutTypeID;
            duty.CallOutTypeName = assignedDutyDetails.CallOutTypeName;
            duty.PostingId = assignedDutyDetails.PostingId;

            return duty;
        }

        return rosterItem as AssignedDutyForPerson;
    }

    /// <summary>
    /// Returns the item unchanged when it is not a DutyModel or no details were given. Unlike the
    /// assigned-duty mapping, rest time is not wrapped in parentheses and the timesheet flags use
    /// IsTimesheet as it already stands on the item.
    /// </summary>
    public IRosterItem MapDutyRequestDetails(IRosterItem rosterItem, DutyRequestDetails dutyRequestDetails, bool isRequestDuty = false, bool isEacRequest = false)
    {
        if (rosterItem is DutyModel duty && dutyRequestDetails != null)
        {
            duty.DetailsLoaded = true;

            duty.OwningUnitShortName = dutyRequestDetails.OwningUnit;
            duty.WorkTime = _rosterCommonMapper.FormatTimeDuration(dutyRequestDetails.WorkTime);
            duty.HasWorkTime = !string.IsNullOrWhiteSpace(duty.WorkTime);
            duty.RestTime = _rosterCommonMapper.FormatTimeDuration(dutyRequestDetails.RestTime);
            duty.HasRestTime = !string.IsNullOrWhiteSpace(duty.RestTime);
            duty.Notes = new ObservableCollection<DutyNote>(
                _dutyNoteMapper.MapDutyNotes(dutyRequestDetails.Notes));
            duty.HasNotes = duty.Notes?.Any() == true;
            duty.DenialComments = dutyRequestDetails.DenialComments;
            duty.PAValue = string.Format("{0} {1}", Math.Round(dutyRequestDetails.PAValue, 3), _localizationService.Translate("PA"));
            // When isEacRequest is set, the PA value is always made visible; otherwise its
            // visibility is left untouched.
            if (isEacRequest){
                duty.IsPAValueVisible = true;
                duty.PAValue = string.Format("{0} {1}", Math.Round(dutyRequestDetails.PAValue, 3), _localizationService.Translate("PA"));
            }

            if (duty.IsRequestDuty)
            {
                duty.HasLocation = false;
                duty.CanViewFullLocationDetails = false;
                duty.CanViewFullAddress = false;
                duty.CanViewAddressLines = false;
                duty.RosterLocationDetails = null;
                duty.IsAssignmentUnitVisible = false;
            }
            else
            {
                duty.IsAssignmentUnitVisible = true;
                // For isEacRequest the unit comes from AssignedUnit, otherwise from
                // AssignmentUnit.
                duty.AssignmentUnit = isEacRequest ? dutyRequestDetails.AssignedUnit : dutyRequestDetails.AssignmentUnit;
                duty.RosterLocationDetails = _dutyLocationMapper.MapRosterLocationDetails(dutyRequestDetails.RosterLocationDetails);
            }

            _iconMapper.SetDutyIcons(duty);

            duty.HasRestTimeAndIsTimesheet = duty.HasRestTime && duty.IsTimesheet;
            duty.HasRestTimeAndIsNotTimesheet = duty.HasRestTime && !duty.IsTimesheet;

            return duty;
        }

        return rosterItem;
    }

    /// <summary>
    /// Returns the item cast to NonEffectiveForPerson, which is null when it is another type;
    /// details are applied only when both the cast and the details succeed.
    /// </summary>
    public NonEffectiveForPerson MapNonEffectiveDetails(IRosterItem rosterItem, NonEffectiveDetails nonEffectiveDetails)
    {
        if (rosterItem is NonEffectiveForPerson nonEffectiveForPerson && nonEffectiveDetails != null)
        {
            // This parses the item's existing payroll state, before the assignment below replaces
            // it with the value from the details.
            Enum.TryParse(nonEffectiveForPerson.PayrollState, out NonEffectivePayrollState nonEffectivePayrollState);

            nonEffectiveForPerson.DetailsLoaded = true;
            nonEffectiveForPerson.PayrollState = nonEffectiveDetails.PayrollState;
            nonEffectiveForPerson.NonEffectivePayrollState = nonEffectivePayrollState;
            nonEffectiveForPerson.IsPartialDay = nonEffectiveDetails.IsPartialDay.GetValueOrDefault();
            nonEffectiveForPerson.Notes = new ObservableCollection<DutyNote>(_dutyNoteMapper.MapDutyNotes(nonEffectiveDetails.Notes));
            nonEffectiveForPerson.HasNotes = nonEffectiveForPerson.Notes?.Any() == true;
            // Null timesheets give an empty collection; missing dates and contracted times fall
            // back to their defaults.
            nonEffectiveForPerson.NonEffectiveTimeSheets =
                            new ObservableCollection<NonEffectiveTimeSheetModel>(nonEffectiveDetails.Timesheets?
                                                                                            .Select(x => 
                                                                                            new NonEffectiveTimeSheetModel
                                                                                            {
                                                                                                ValidDate = x.ValidDate.GetValueOrDefault(),
                                                                                                ContractedTime = x.ContractedTime.GetValueOrDefault()
                                                                                            }) ?? new List<NonEffectiveTimeSheetModel>());
            // The contracted times are summed and then formatted, e.g. two timesheets of 450 and
            // 300 give 750, and an empty list gives 0.
            nonEffectiveForPerson.WorkTime = _rosterCommonMapper.FormatTimeDuration(nonEffectiveForPerson.NonEffectiveTimeSheets?.Sum(x => x.ContractedTime));
            nonEffectiveForPerson.HasWorkTime = !string.IsNullOrWhiteSpace(nonEffectiveForPerson.WorkTime);
            // The translated label is upper-cased using the current culture.
            nonEffectiveForPerson.NonEffectiveDayDescription = nonEffectiveForPerson.IsPartialDay
                ? _localizationService.Translate("PartialDay").ToUpper()
                : _localizationService.Translate("FullDay").ToUpper();

            // This replaces the value set from the earlier parse with one derived from the
            // details' payroll state by the common mapper.
            nonEffectiveForPerson.NonEffectivePayrollState = _rosterCommonMapper.GetNonEffectivePayrollState(nonEffectiveDetails.PayrollState);

            _iconMapper.SetNonEffectiveIcons(nonEffectiveForPerson);

            return nonEffectiveForPerson;
        }

        return rosterItem as NonEffectiveForPerson;
    }

    /// <summary>
    /// Changes and extends the passed list in place and returns that same list; a null list returns
    /// null.
    /// </summary>
    public List<IRosterItem> AddNonEffectiveMultiDays(List<IRosterItem> rosterItems, bool isTimesheet = false)
    {
        if (rosterItems == null)
        {
            return null;
        }

        // ToList takes a snapshot because the loop adds to rosterItems, and adding to a list while
        // enumerating it would throw.
        var nonEffectives = rosterItems
                                       .Where(x => x.RosterItemType == RosterItemType.NonEffective && x.StartDate.Date != x.EndDate.Date).ToList();
        foreach (var nonEffective in nonEffectives)
        {
            nonEffective.IsMultiDay = true;
            // Only NonEffectiveForPerson items get a range and the timesheet flag on the original,
            // and only when isTimesheet is set.
            if (nonEffective is NonEffectiveForPerson nonEffectivePerson && isTimesheet)
            {
                nonEffectivePerson.MultiDaysRange = CalculateTimeDateRange(nonEffectivePerson.StartDate, nonEffectivePerson.EndDate);
                nonEffectivePerson.IsTimesheet = isTimesheet;
            }
            
            // One copy is added for each later date whose time, keeping the start's time of day,
            // is still within the end. Example: start Mon 08:00 and end Wed 17:00 give copies for
            // Tue and Wed; an end of Wed 07:00 gives only the Tue copy.
            for (DateTime dt = nonEffective.StartDate.AddDays(1);
                 dt <= nonEffective.EndDate; dt = dt.AddDays(1))
            {
                var noneffective =  CloneNonEffective(nonEffective as NonEffectiveForPerson);
                // This runs before StartDate and EndDate are replaced below, so the range uses the
                // dates the clone came with.
                noneffective.MultiDaysRange = isTimesheet ? CalculateTimeDateRange(noneffective.StartDate, noneffective.EndDate) : string.Empty;
                noneffective.Date = dt;
                noneffective.StartDate = dt;
                noneffective.EndDate = dt;
                // The copy's start time is the original start's time of day, while its end time is
                // the original item's end time.
                noneffective.StartTime = dt.ToString("HH:mm");
                noneffective.EndTime = nonEffective.EndDate.ToString("HH:mm");
                noneffective.IsTimesheet = isTimesheet;
                rosterItems.Add(noneffective);
            }
        }

        return rosterItems;
    }
}
