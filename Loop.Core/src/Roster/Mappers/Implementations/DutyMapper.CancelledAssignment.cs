/*
 * Turns one SolveZo duty assignment record into a CancelledAssignmentForPerson view model for a
 * cancelled duty. Scalar fields are copied through null-conditional chains, so a missing branch of
 * the record gives null, false, zero or DateTime.MinValue rather than an exception. Nested lists
 * are handed to the injected sub-mappers and wrapped in observable collections. The icon mapper
 * and DutyHelper then read and change the partly built dto. The flags at the end are worked out
 * from dto fields set earlier, so the order of steps matters.
 */
using System;
using System.Linq;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Personal;
using System.Collections.ObjectModel;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Helper;
using DutyNote = Loop.Core.Roster.Models.Duties.DutyNote;

namespace Loop.Core.Roster.Mappers.Implementations
{

    public partial class DutyMapper : IDutyMapper
    {
        /// <summary>
        /// The argument itself must not be null: the first access uses assignedDuty.DutyBasics
        /// without a null-conditional operator and would throw, even though later lines write
        /// assignedDuty?.
        /// </summary>
        private CancelledAssignmentForPerson MapCancelledAssignmentForPerson(SolveZoDutyAssignmentsODataSolveZoDutyAssignmentsODataV1 assignedDuty)
        {
            var dto = new CancelledAssignmentForPerson();
            // A missing start or end time falls back to default(DateTime), which is
            // DateTime.MinValue, so Date shows MinValue and StartTime becomes "00:00".
            var startDateTime = assignedDuty.DutyBasics?.DutyEssentials?.DutyTimes?.StartTime ?? default(DateTime);
            var endDateTime = assignedDuty.DutyBasics?.DutyEssentials?.DutyTimes?.EndTime ?? default(DateTime);
            int restTimeInMinutes;
            // The nullable minutes become a string and are parsed back. If the chain is broken,
            // the string is null, TryParse fails and sets 0; a value of 45 gives 45.
            int.TryParse(assignedDuty.DutyBasics?.DutyEssentials?.DutyTimes?.RestTimeInMinutes.GetValueOrDefault(0).ToString(), out restTimeInMinutes);
            dto.Date = startDateTime;
            dto.Id = assignedDuty.DutyBasics?.DutyEssentials?.DutySummary?.DutyID;
            dto.DutyType = _rosterCommonMapper.GetDutyType(assignedDuty.DutyBasics?.DutyEssentials?.DutySummary?.SolveZoDutyType);
            dto.ShiftType = _rosterCommonMapper.GetShiftType(assignedDuty.DutyBasics?.DutyEssentials?.DutySummary?.ShiftType);
            dto.StartDate = startDateTime;
            dto.EndDate = endDateTime;
            // HH is the 24-hour clock, so a start at 19:05 gives "19:05".
            dto.StartTime = startDateTime.ToString("HH:mm");
            dto.EndTime = endDateTime.ToString("HH:mm");
            dto.PlannedStartTime = assignedDuty.DutyBasics?.DutyEssentials?.DutyTimes?.PlannedStartTime ?? DateTime.MinValue;
            dto.PlannedEndTime = assignedDuty.DutyBasics?.DutyEssentials?.DutyTimes?.PlannedEndTime ?? DateTime.MinValue;
            dto.ActivityName = assignedDuty.DutyBasics?.DutyEssentials?.DutySummary?.ActivityName;
            dto.ShiftName = assignedDuty.DutyBasics?.DutyEssentials?.DutySummary?.ShiftName;
            dto.ShiftShortName = assignedDuty.DutyBasics?.DutyEssentials?.DutySummary?.ShiftShortName;
            // Comparing with true turns a null anywhere in the chain into false, and every flag
            // below follows the same rule.
            dto.HasActivityReference = assignedDuty.DutyBasics?.DutyConfigurations?.HasActivityReference == true;
            dto.Site = assignedDuty.DutyBasics?.DutyEssentials?.DutySummary?.Site;
            dto.HasNotes = assignedDuty.DutyNotesText?.DutyNoteText?.Any() == true;
            dto.IsCollaborativeBankDuty = assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsCollaborativeBankDuty == true;
            dto.IsBankDuty = assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsBankDuty == true;
            dto.IsAgencyDuty = assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsAgencyDuty == true;
            dto.IsRequest = assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsRequest == true;
            dto.IsOnCall = assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsOnCall == true;
            dto.IsCallOut = assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsCallOut == true;
            dto.InCharge = assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.InCharge == true;
            dto.IsSupervised = assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsSupervised == true;
            dto.RosterWardDifferentFromHomeWard = assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.RosterWardDifferentFromHomeWard == true;
            dto.HasChangedPostRosterApproval = assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.HasChangedPostRosterApproval == true;
            dto.WasSwapped = assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.WasEOLSwapped == true;
            dto.HasAllowances = assignedDuty.Allowances?.SolveZoAllowance?.Any() == true;
            dto.IsPartOfBlock = assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsPartOfABlock == true;
            dto.TimesheetAdded = assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.TimesheetAdded == true;
            dto.IsFinalised = assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsFinalised == true;
            dto.IsSubmitted = assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsSubmitted == true;
            dto.IsUnlocked = assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsUnlocked == true;
            dto.CreatedFromDeclinedAlternateDutyRequest = assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.CreatedFromDeclinedAlternateDutyRequest == true;
            dto.IsCancelled = assignedDuty.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsCancelled == true;
            dto.WorkTime = assignedDuty.DutyBasics?.DutyEssentials?.DutyTimes?.WorkTime;
            // IsNullOrEmpty treats a whitespace-only work time as present, while HasRestTime uses
            // IsNullOrWhiteSpace and treats it as absent.
            dto.HasWorkTime = !string.IsNullOrEmpty(dto.WorkTime);
            dto.RestTime = assignedDuty.DutyBasics?.DutyEssentials?.DutyTimes?.RestTime;
            dto.HasRestTime = !string.IsNullOrWhiteSpace(dto?.RestTime);
            dto.OwningUnitShortName = assignedDuty.DutyBasics?.DutyEssentials?.DutySummary?.OwningUnitShortName;
            dto.OwningUnitLongName = assignedDuty.DutyBasics?.DutyEssentials?.DutySummary?.OwningUnitLongName;
            dto.CallOutType = assignedDuty?.DutyBasics?.DutyEssentials?.DutySummary?.CallOutType;
            dto.BankBookingReference = assignedDuty?.DutyBasics?.DutyEssentials?.DutySummary?.BankBookingReference;
            dto.UnitSite = assignedDuty?.DutyBasics?.DutyEssentials?.DutySummary?.UnitSite;
            dto.BlockDutyId = assignedDuty?.DutyBasics?.DutyBlockInfo?.BlockDutyID;
            dto.DutyRate = assignedDuty?.DutyBasics?.DutyCosting?.DutyRate;
            dto.IsCancelledWithTimesheetEntryBreakdowns = assignedDuty?.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsCancelledWithTimesheetEntryBreakdowns == true;
            // Both the icon key and at least one pay flag in the list are needed; a set flag with
            // an empty or missing list gives false.
            dto.HasPayFlags = assignedDuty?.DutyBasics?.DutyEssentials?.DutyIconKeys?.HasPayFlags == true && assignedDuty?.PayFlags?.SolveZoPayFlag?.Any() == true;
            dto.AddTimesheetEnabled = assignedDuty?.DutyBasics?.DutyConfigurations?.AddTimesheetEnabled == true;
            dto.TimesheetHasEditedTimes = assignedDuty?.DutyBasics?.DutyEssentials?.DutyIconKeys?.TimesheetHasEditedTimes == true;
            dto.RestTimeInMinutes = restTimeInMinutes;
            // An override counts if the icon key says so or if the override text is not blank, so
            // either source alone sets the flag.
            dto.HasGradeOverride = assignedDuty?.DutyBasics?.DutyEssentials?.DutyIconKeys?.HasGradeOverride == true || !string.IsNullOrWhiteSpace(assignedDuty?.DutyBasics?.DutyEssentials?.DutySummary?.GradeOverrideOnDifferentEnterpriseWorkContractToPosting);
            dto.PayGradeOverride = assignedDuty?.DutyBasics?.DutyEssentials?.DutySummary?.GradeOverrideOnDifferentEnterpriseWorkContractToPosting;
            dto.AssignmentUnit = assignedDuty?.DutyBasics?.DutyEssentials?.DutySummary?.AssignmentUnit;
            dto.IsAssignmentUnitVisible = !string.IsNullOrWhiteSpace(dto.AssignmentUnit);
            dto.Address = assignedDuty?.RosterLocationDetails?.AddressLine1;
            // The date becomes a string in the current culture only when it is present and not
            // DateTime.MinValue; otherwise the result is an empty string rather than null.
            dto.CancelledOn = assignedDuty?.DutyBasics?.DutyCancelInfo?.CancelledOn != null && assignedDuty?.DutyBasics?.DutyCancelInfo?.CancelledOn != DateTime.MinValue ? assignedDuty?.DutyBasics?.DutyCancelInfo?.CancelledOn.ToString() : string.Empty;
            dto.CancelledLeadTime = assignedDuty?.DutyBasics?.DutyCancelInfo?.CancelledLeadTime;
            dto.CancelReason = assignedDuty?.DutyBasics?.DutyCancelInfo?.DutyCancelReasonName;
            dto.TotalDutyCost = _rosterCommonMapper.FormatTotalDutyCost(assignedDuty?.DutyBasics?.DutyCosting?.TotalDutyCost);
            dto.HasDutyRate = assignedDuty?.DutyBasics?.DutyEssentials?.DutyIconKeys?.HasDutyRate == true;
            dto.IsOnPublicHoliday = assignedDuty?.DutyBasics?.DutyConfigurations?.IsOnPublicHoliday == true;
            dto.PlannedTimesDiffer = assignedDuty?.DutyBasics?.DutyEssentials?.DutyIconKeys?.PlannedTimesDiffer == true;
            // The fallback to ShiftName happens only for an exact empty string. A null
            // ActivityFullName is not equal to "" and is copied as null, and "  " is kept as it
            // is.
            dto.ActivityFullName = assignedDuty.DutyBasics?.DutyEssentials?.DutySummary?.ActivityFullName != string.Empty ? assignedDuty.DutyBasics?.DutyEssentials?.DutySummary?.ActivityFullName : assignedDuty.DutyBasics?.DutyEssentials?.DutySummary?.ShiftName;
            // The result is always the translated prefix plus the reference, and a null reference
            // adds nothing. HasBankBookingReference is the flag that says whether a reference
            // really exists.
            dto.RefNumber = _localizationService.Translate("BankDutyRef") + dto.BankBookingReference;
            // This reads IsBankDuty, which is set above, so that assignment has to stay before
            // this line.
            dto.HasBankBookingReference = !string.IsNullOrWhiteSpace(dto.BankBookingReference) && dto.IsBankDuty;
            dto.RosterLocationDetails = _dutyLocationMapper.MapRosterLocationDetails(assignedDuty?.RosterLocationDetails);
            // The ObservableCollection constructor throws on a null sequence, so each sub-mapper
            // call here relies on getting a sequence back even when the source list is null.
            dto.Notes = new ObservableCollection<DutyNote>(_dutyNoteMapper.MapDutyNotes(assignedDuty?.DutyNotesText?.DutyNoteText));
            dto.RestPeriods = new ObservableCollection<Models.Common.RestPeriod>(_dutyRestPeriodMapper.MapRestPeriods(assignedDuty.RestPeriods?.SolveZoRestPeriodInfo));
            dto.Allowances = new ObservableCollection<Models.Common.AllowanceModel>(_dutyAllowanceMapper.MapAllowances(assignedDuty.Allowances?.SolveZoAllowance));
            dto.Overtime = new ObservableCollection<Models.Common.OvertimeModel>(_dutyOvertimeMapper.MapOvertime(assignedDuty.Overtime?.SolveZoOvertime));
            // This is worked out from the mapped collection, not from any flag in the record, so
            // it is false whenever the overtime mapper yields no items.
            dto.HasOvertime = dto.Overtime.Any();
            dto.PayFlags = new ObservableCollection<Models.Common.PayFlag>(_dutyPayFlagMapper.MapPayFlags(assignedDuty.PayFlags?.SolveZoPayFlag));
            // The dto itself is passed in, so the resource mapper can read the fields already
            // filled in. Moving this call higher would show it defaults.
            dto.ResourcesForDuty = new ObservableCollection<DutyResourceModel>(_assignedStaffMapper.MapDutyResources(assignedDuty.ResourcesForDuty?.SolveZoDutyResources, dto));
            // DUI expects AssignedStaff - there is no difference between dto.ResourcesForDuty and dto.AssignedStaff so use ResourcesForDuty
            dto.AssignedStaff = dto.ResourcesForDuty;
            // Icons from the duty summary are set first, because the two icon-mapper calls below
            // take the dto after this point.
            dto.DutyIcons = new ObservableCollection<IconKey>(_iconMapper.GetDutyIconKeys(assignedDuty.DutyBasics?.DutyEssentials?.DutySummary?.DutyIcons)?.ToList());
            // These run after all flags and collections are filled, since the icon mapper reads
            // the dto to add icons and their descriptions.
            _iconMapper.SetAdditionalIconsBasedOnDuty(dto);
            _iconMapper.SetAdditionalDutyIconKeyDescription(dto);
            // This is called after the icon steps, so any change they make to the dto is already
            // in place when the unit name is picked.
            dto.UnitNameForDutyCard = DutyHelper.GetUnitNameForDutyCard(dto);
            // Like HasOvertime, this depends only on whether the rest-period mapper produced
            // items.
            dto.HasRestPeriods = dto.RestPeriods.Any();
            // IsTimesheet is not assigned in this method, so these two flags read whatever value
            // the dto holds at this point. For a given dto, at most one of the pair can be true.
            dto.HasRestTimeAndIsNotTimesheet = dto.HasRestTime && !dto.IsTimesheet;
            dto.HasRestTimeAndIsTimesheet = dto.HasRestTime && dto.IsTimesheet;
            return dto;
        }
    }
}
