/*
 * Turns one nested assigned-duty record into an AssignedDutyForPerson model for a single person.
 * Scalar fields are read through null-conditional chains, so a missing branch of the record gives
 * null text, false flags, or default or MinValue dates rather than an exception. The collections
 * are handed to injected sub-mappers and wrapped in observable collections. The icon mapper and
 * DutyHelper then receive the partly built model. The last few flags are derived from values
 * already on the model, so those steps must stay after the assignments they read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Helper;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Personal;
using DutyNote = Loop.Core.Roster.Models.Duties.DutyNote;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public partial class DutyMapper : IDutyMapper
    {
        /// <summary>
        /// The assignedDuty argument itself must not be null, because the first reads use plain
        /// member access on it. Everything below it may be missing.
        /// </summary>
        public AssignedDutyForPerson MapAssignedDuty(SolveZoDutyAssignmentsODataSolveZoDutyAssignmentsODataV1 assignedDuty)
        {
            var model = new AssignedDutyForPerson();
            var startTime = assignedDuty.DutyBasics?.DutyEssentials?.DutyTimes?.StartTime;
            var endTime = assignedDuty.DutyBasics?.DutyEssentials?.DutyTimes?.EndTime;
            // A missing start or end time becomes default(DateTime), which is 0001-01-01 00:00, so
            // StartDate, EndDate and Date are never null.
            var startDate = startTime ?? default(DateTime);
            var endDate = endTime ?? default(DateTime);
            // The rest minutes go through text and back. If DutyTimes is absent the text is "0".
            // Any text that does not parse leaves restTimeInMinutes at 0. For example, 45 gives
            // "45" and then 45.
            int.TryParse(assignedDuty.DutyBasics?.DutyEssentials?.DutyTimes?.RestTimeInMinutes.ToString() ?? "0",
                out var restTimeInMinutes);
            // The duty is dated by its start, so a night shift from 22:00 to 06:00 appears on the
            // day it begins.
            model.Date = startDate;
            model.Id = assignedDuty.DutyBasics?.DutyEssentials?.DutySummary?.DutyID;
            model.DutyType =
                _rosterCommonMapper.GetDutyType(assignedDuty.DutyBasics?.DutyEssentials?.DutySummary
                    ?.SolveZoDutyType);
            model.ShiftType =
                _rosterCommonMapper.GetShiftType(assignedDuty.DutyBasics?.DutyEssentials?.DutySummary
                    ?.ShiftType);
            model.StartDate = startDate;
            model.EndDate = endDate;
            // "HH:mm" is a 24-hour format, so 19:30 shows as "19:30". A missing time shows as
            // "00:00" because GetValueOrDefault gives midnight.
            model.StartTime = startTime.GetValueOrDefault().ToString("HH:mm");
            model.EndTime = endTime.GetValueOrDefault().ToString("HH:mm");
            // DateTime.MinValue stands in for an absent planned time, rather than null.
            model.PlannedStartTime = assignedDuty.DutyBasics?.DutyEssentials?.DutyTimes?.PlannedStartTime ??
                                     DateTime.MinValue;
            model.PlannedEndTime = assignedDuty.DutyBasics?.DutyEssentials?.DutyTimes?.PlannedEndTime ??
                                   DateTime.MinValue;
            model.ActivityName = assignedDuty.DutyBasics?.DutyEssentials?.DutySummary?.ActivityName;
            model.ShiftName = assignedDuty.DutyBasics?.DutyEssentials?.DutySummary?.ShiftName;
            model.ShiftShortName = assignedDuty.DutyBasics?.DutyEssentials?.DutySummary?.ShiftShortName;
            // The "?? false" collapses a missing configuration to false, and "== true" yields a
            // plain bool. The same pattern is used for every icon-key flag below.
            model.HasActivityReference =
                (assignedDuty.DutyBasics?.DutyConfigurations?.HasActivityReference ?? false) == true;
            model.Site = assignedDuty.DutyBasics?.DutyEssentials?.DutySummary?.Site;
            // This is true only when the notes list exists and holds at least one entry. A null
            // list and an empty list both give false.
            model.HasNotes = assignedDuty.DutyNotesText?.DutyNoteText?.Any() == true;
            model.IsCollaborativeBankDuty = (assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys
                                                 ?.IsCollaborativeBankDuty ?? false) == true;
            model.IsBankDuty = (assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsBankDuty ?? false) == true;
            model.IsAgencyDuty =
                (assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsAgencyDuty ?? false) == true;
            model.IsRequest = (assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsRequest ?? false) == true;
            model.IsOnCall = (assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsOnCall ?? false) == true;
            model.IsCallOut = (assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsCallOut ?? false) == true;
            model.InCharge = (assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.InCharge ?? false) == true;
            model.IsSupervised =
                (assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsSupervised ?? false) == true;
            model.IsDetached =
                (assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsDetached ?? false) == true;
            model.RosterWardDifferentFromHomeWard =
                (assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.RosterWardDifferentFromHomeWard ?? false) ==
                true;
            model.HasChangedPostRosterApproval =
                (assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.HasChangedPostRosterApproval ?? false) ==
                true;
            model.WasSwapped =
                (assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.WasEOLSwapped ?? false) == true;
            // HasAllowances is judged from the raw source list, while HasOvertime is judged from
            // the mapped collection further down.
            model.HasAllowances = assignedDuty.Allowances?.SolveZoAllowance?.Any() == true;
            model.IsPartOfBlock =
                (assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsPartOfABlock ?? false) == true;
            model.TimesheetAdded =
                (assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.TimesheetAdded ?? false) == true;
            model.IsFinalised =
                (assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsFinalised ?? false) == true;
            model.IsSubmitted =
                (assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsSubmitted ?? false) == true;
            model.IsUnlocked =
                (assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsUnlocked ?? false) == true;
            model.CreatedFromDeclinedAlternateDutyRequest =
                (assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.CreatedFromDeclinedAlternateDutyRequest ??
                 false) ==
                true;
            model.IsCancelled =
                (assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsCancelled ?? false) == true;
            model.WorkTime = assignedDuty.DutyBasics?.DutyEssentials?.DutyTimes?.WorkTime;
            // WorkTime is tested with IsNullOrEmpty but RestTime with IsNullOrWhiteSpace. A
            // WorkTime of only spaces therefore still sets HasWorkTime.
            model.HasWorkTime = !string.IsNullOrEmpty(model.WorkTime);
            model.RestTime = assignedDuty.DutyBasics?.DutyEssentials?.DutyTimes?.RestTime;
            model.HasRestTime = !string.IsNullOrWhiteSpace(model?.RestTime);
            model.OwningUnitShortName = assignedDuty.DutyBasics?.DutyEssentials?.DutySummary?.OwningUnitShortName;
            model.OwningUnitLongName = assignedDuty.DutyBasics?.DutyEssentials?.DutySummary?.OwningUnitLongName;
            model.CallOutType = assignedDuty?.DutyBasics?.DutyEssentials?.DutySummary?.CallOutType;
            model.BankBookingReference =
                assignedDuty?.DutyBasics?.DutyEssentials?.DutySummary?.BankBookingReference;
            model.UnitSite = assignedDuty?.DutyBasics?.DutyEssentials?.DutySummary?.UnitSite;
            model.BlockDutyId = assignedDuty?.DutyBasics?.DutyBlockInfo?.BlockDutyID;
            model.DutyRate = assignedDuty?.DutyBasics?.DutyCosting?.DutyRate;
            model.IsCancelledWithTimesheetEntryBreakdowns =
                (assignedDuty?.DutyBasics?.DutyEssentials?.DutyIconKeys
                    ?.IsCancelledWithTimesheetEntryBreakdowns ?? false) == true;
            // Both conditions must hold: the icon key must report pay flags, and the source must
            // actually contain at least one pay flag.
            model.HasPayFlags =
                (assignedDuty?.DutyBasics?.DutyEssentials?.DutyIconKeys?.HasPayFlags ?? false) == true &&
                assignedDuty?.PayFlags?.SolveZoPayFlag?.Any() == true;
            model.AddTimesheetEnabled =
                (assignedDuty?.DutyBasics?.DutyConfigurations?.AddTimesheetEnabled ?? false) == true;
            model.TimesheetHasEditedTimes =
                (assignedDuty?.DutyBasics?.DutyEssentials?.DutyIconKeys?.TimesheetHasEditedTimes ?? false) ==
                true;
            model.RestTimeInMinutes = restTimeInMinutes;
            // This is true when either the icon key says so or the override grade text is
            // non-blank. PayGradeOverride keeps that same text.
            model.HasGradeOverride = (assignedDuty?.DutyBasics?.DutyEssentials?.DutyIconKeys?.HasGradeOverride ??
                                      false) == true ||
                                     !string.IsNullOrWhiteSpace(assignedDuty?.DutyBasics?.DutyEssentials?.DutySummary
                                         ?.GradeOverrideOnDifferentEnterpriseWorkContractToPosting);
            model.PayGradeOverride = assignedDuty?.DutyBasics?.DutyEssentials?.DutySummary
                ?.GradeOverrideOnDifferentEnterpriseWorkContractToPosting;
            model.AssignmentUnit = assignedDuty?.DutyBasics?.DutyEssentials?.DutySummary?.AssignmentUnit;
            // Visibility follows the text, so a blank or whitespace-only unit hides it.
            model.IsAssignmentUnitVisible = !string.IsNullOrWhiteSpace(model.AssignmentUnit);
            model.Address = assignedDuty?.RosterLocationDetails?.AddressLine1;
            // If the cancel info is missing, the left side is null. Null differs from MinValue,
            // and a null DateTime? formats as an empty string. Both a missing date and MinValue
            // therefore give "". Any other date uses the default DateTime string of the current
            // culture.
            model.CancelledOn = assignedDuty?.DutyBasics?.DutyCancelInfo?.CancelledOn != DateTime.MinValue
                ? (assignedDuty?.DutyBasics?.DutyCancelInfo?.CancelledOn).ToString()
                : string.Empty;
            model.CancelledLeadTime = assignedDuty?.DutyBasics?.DutyCancelInfo?.CancelledLeadTime;
            model.CancelReason = assignedDuty?.DutyBasics?.DutyCancelInfo?.DutyCancelReasonName;
            model.TotalDutyCost =
                _rosterCommonMapper.FormatTotalDutyCost(assignedDuty?.DutyBasics?.DutyCosting?.TotalDutyCost);
            model.HasDutyRate =
                (assignedDuty?.DutyBasics?.DutyEssentials?.DutyIconKeys?.HasDutyRate ?? false) == true;
            model.IsOnPublicHoliday = assignedDuty?.DutyBasics?.DutyConfigurations?.IsOnPublicHoliday == true;
            model.PlannedTimesDiffer =
                (assignedDuty?.DutyBasics?.DutyEssentials?.DutyIconKeys?.PlannedTimesDiffer ?? false) == true;
            // ShiftName is used only when ActivityFullName is exactly the empty string. A null
            // ActivityFullName is not equal to "", so it is kept as null.
            model.ActivityFullName = assignedDuty.DutyBasics?.DutyEssentials?.DutySummary?.ActivityFullName != string.Empty
                ? assignedDuty.DutyBasics?.DutyEssentials?.DutySummary?.ActivityFullName
                : assignedDuty.DutyBasics?.DutyEssentials?.DutySummary?.ShiftName;
            // RefNumber is always built. When there is no booking reference it is just the
            // translated prefix.
            model.RefNumber = $"{_localizationService.Translate("BankDutyRef")}{model.BankBookingReference}";
            // This needs both a non-blank booking reference and IsBankDuty. A reference on a
            // non-bank duty leaves it false.
            model.HasBankBookingReference =
                !string.IsNullOrWhiteSpace(model.BankBookingReference) == true && model.IsBankDuty;
            model.RosterLocationDetails =
                _dutyLocationMapper.MapRosterLocationDetails(assignedDuty?.RosterLocationDetails);
            // The ObservableCollection constructor throws on a null sequence. Each sub-mapper must
            // therefore return a sequence, even when its source list is null.
            model.RestPeriods =
                new ObservableCollection<RestPeriod>(_dutyRestPeriodMapper.MapRestPeriods(assignedDuty.RestPeriods
                    ?.SolveZoRestPeriodInfo));
            model.Allowances =
                new ObservableCollection<AllowanceModel>(_dutyAllowanceMapper.MapAllowances(assignedDuty.Allowances
                    ?.SolveZoAllowance));
            model.Overtime =
                new ObservableCollection<OvertimeModel>(
                    _dutyOvertimeMapper.MapOvertime(assignedDuty.Overtime?.SolveZoOvertime));
            // The count is taken after mapping, so overtime entries that the mapper drops do not
            // count.
            model.HasOvertime = model.Overtime.Any();
            model.PayFlags =
                new ObservableCollection<PayFlag>(
                    _dutyPayFlagMapper.MapPayFlags(assignedDuty.PayFlags?.SolveZoPayFlag));
            model.Notes =
                new ObservableCollection<DutyNote>(
                    _dutyNoteMapper.MapDutyNotes(assignedDuty?.DutyNotesText?.DutyNoteText));
            // The model is passed in, so the resource mapper sees every field assigned above.
            model.ResourcesForDuty = new ObservableCollection<DutyResourceModel>(_assignedStaffMapper
                .MapDutyResources(assignedDuty.ResourcesForDuty?.SolveZoDutyResources, model));
            // AssignedStaff and ResourcesForDuty point to the same collection instance, so a
            // change through one is seen through the other.
            model.AssignedStaff = model.ResourcesForDuty;
            model.DutyIcons =
                new ObservableCollection<IconKey>(
                    _iconMapper.GetDutyIconKeys(assignedDuty.DutyBasics?.DutyEssentials?.DutySummary?.DutyIcons));
            // These two calls run after DutyIcons and all the flags are set, because they work on
            // the filled model.
            _iconMapper.SetAdditionalIconsBasedOnDuty(model);
            _iconMapper.SetAdditionalDutyIconKeyDescription(model);
            // This runs after the icon steps, so it sees whatever they changed on the model.
            model.UnitNameForDutyCard = DutyHelper.GetUnitNameForDutyCard(model);
            model.HasRestPeriods = model.RestPeriods.Any();
            // IsTimesheet is not assigned in this method, so these two flags use whatever value
            // the model holds after the calls above. With HasRestTime true, exactly one of the two
            // flags is true.
            model.HasRestTimeAndIsNotTimesheet = model.HasRestTime && !model.IsTimesheet;
            model.HasRestTimeAndIsTimesheet = model.HasRestTime && model.IsTimesheet;
            model.HasActiveSwapRequest =
                (assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.HasActiveSwapRequest ?? false) == true;
            return model;
        }
    }
}
