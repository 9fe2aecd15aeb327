/*
 * Builds an AssignedDutyForPerson from a team roster assignment by copying times, status flags,
 * filters, cost and cancellation data out of the nested duty details. Sub-collections such as rest
 * periods, notes, allowances, overtime, pay flags and assigned staff are handed to injected
 * mappers. The icon mapper and DutyHelper then work on the filled model, so they run last. If the
 * nested duty details are absent, a blank model comes back without any of this mapping.
 */
namespace Loop.Core.Roster.Mappers.Implementations
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Loop.Core.Roster.Dto;
    using Loop.Core.Roster.Helper;
    using Loop.Core.Roster.Models.Duties;
    using Loop.Core.Roster.Models.Personal;
    using DutyNote = Loop.Core.Roster.Models.Duties.DutyNote;

    public partial class DutyMapper : IDutyMapper
    {
        /// <summary>
        /// The grade and isGradeVisible arguments are used only by the assigned staff mapper; every
        /// other value comes from dutyDuty.
        /// </summary>
        public DutyModel MapAssignedDuty(SolveZoTeamRosterAssignmentSolveZoTeamRosterAssignmentV1 dutyDuty, string grade, bool isGradeVisible)
        {
            DutyDetailsInfoDutyDetailsInfoV1 dto = dutyDuty?.Duty?.DutyDetailsInfo;
            var model = new AssignedDutyForPerson();

            // A null dutyDuty, Duty or DutyDetailsInfo all reach this branch through the
            // null-conditional chain, so callers get a new model with none of the fields below set
            // rather than null.
            if (dto is null)
            {
                return model;
            }

            // Missing times become default(DateTime), midnight on 1 January of year 1, so the
            // formatted StartTime and EndTime below come out as "00:00".
            DateTime startDate = dto.DutyBasics?.DutyEssentials?.DutyTimes?.StartTime ?? default;
            DateTime endDate = dto.DutyBasics?.DutyEssentials?.DutyTimes?.EndTime ?? default;

            // Filters are read from dutyDuty.Duty rather than from dto, although Duty cannot be
            // null here because dto was found through it.
            model.TeamDutyFilters = new Models.Team.TeamDutyFilters
            {
                ShiftType = _rosterCommonMapper.GetShiftType(dutyDuty.Duty?.DutyFiltersIds?.ShiftType),
                ShiftTypeFilter = dutyDuty.Duty?.DutyFiltersIds?.ShiftTypeFilter,
                FulfillmentTypeFilter = dutyDuty.Duty?.DutyFiltersIds?.FulfillmentTypeFilter,
                LocationTypeIdFilter = dutyDuty.Duty?.DutyFiltersIds?.LocationTypeIDFilter,
                LocationIdFilter = dutyDuty.Duty?.DutyFiltersIds?.LocationIDFilter,
                GradeTypeIdFilter = dutyDuty.Duty?.DutyFiltersIds?.GradeTypeIDFilter,
                ActivityCategoryIdFilter = dutyDuty.Duty?.DutyFiltersIds?.ActivityCategoryIDFilter,
                ActivityBenchmarkIdFilter = dutyDuty.Duty?.DutyFiltersIds?.ActivityBenchmarkIDFilter,
                ActivityTypeIdFilter = dutyDuty.Duty?.DutyFiltersIds?.ActivityTypeIDFilter
            };

            // The value is parsed from its string form; when it is null the empty string fails to
            // parse and restTimeInMinutes stays 0, while for example 45 gives "45" and then 45.
            int.TryParse(dto.DutyBasics?.DutyEssentials?.DutyTimes?.RestTimeInMinutes?.ToString() ?? string.Empty, out int restTimeInMinutes);

            model.Date = startDate;
            model.Id = dto.DutyBasics?.DutyEssentials?.DutySummary?.DutyID;
            model.DutyType = _rosterCommonMapper.GetDutyType(dto.DutyBasics?.DutyEssentials?.DutySummary?.SolveZoDutyType);
            model.ShiftType = _rosterCommonMapper.GetShiftType(dto.DutyBasics?.DutyEssentials?.DutySummary?.ShiftType);
            model.StartDate = startDate;
            model.EndDate = endDate;
            // "HH" is the 24-hour clock, so a start at 1:05 pm gives "13:05".
            model.StartTime = startDate.ToString("HH:mm");
            model.EndTime = endDate.ToString("HH:mm");
            // Planned times fall back to DateTime.MinValue, which is the same value as the default
            // used for StartDate and EndDate.
            model.PlannedStartTime = dto.DutyBasics?.DutyEssentials?.DutyTimes?.PlannedStartTime ?? DateTime.MinValue;
            model.PlannedEndTime = dto.DutyBasics?.DutyEssentials?.DutyTimes?.PlannedEndTime ?? DateTime.MinValue;
            model.ActivityName = dto.DutyBasics?.DutyEssentials?.DutySummary?.ActivityName;
            // ShiftName is used only when ActivityFullName is exactly the empty string; a null
            // ActivityFullName, including one from a missing DutySummary, is not equal to
            // string.Empty and stays null.
            model.ActivityFullName = dto.DutyBasics?.DutyEssentials?.DutySummary?.ActivityFullName != string.Empty ? dto.DutyBasics?.DutyEssentials?.DutySummary?.ActivityFullName : dto.DutyBasics?.DutyEssentials?.DutySummary?.ShiftName;

            model.ShiftName = dto.DutyBasics?.DutyEssentials?.DutySummary?.ShiftName;
            model.ShiftShortName = dto.DutyBasics?.DutyEssentials?.DutySummary?.ShiftShortName;
            model.HasActivityReference = dto.DutyBasics?.DutyConfigurations?.HasActivityReference == true;
            model.Site = dto.DutyBasics?.DutyEssentials?.DutySummary?.Site;
            // Comparing Any() with true turns a missing notes collection into false instead of
            // null.
            model.HasNotes = dto.DutyNotesInfo?.DutyNotes?.DutyNote?.Any() == true;
            model.IsCollaborativeBankDuty = dto.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsCollaborativeBankDuty == true;
            model.IsBankDuty = dto.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsBankDuty == true;
            model.IsAgencyDuty = dto.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsAgencyDuty == true;
            model.IsRequest = dto.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsRequest == true;
            model.IsOnCall = dto.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsOnCall == true;
            model.IsCallOut = dto.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsCallOut == true;
            model.InCharge = dto.DutyBasics?.DutyEssentials?.DutyIconKeys?.InCharge == true;
            model.IsSupervised = dto.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsSupervised == true;
            model.RosterWardDifferentFromHomeWard = dto.DutyBasics?.DutyEssentials?.DutyIconKeys?.RosterWardDifferentFromHomeWard == true;
            model.HasChangedPostRosterApproval = dto.DutyBasics?.DutyEssentials?.DutyIconKeys?.HasChangedPostRosterApproval == true;
            model.WasSwapped = dto.DutyBasics?.DutyEssentials?.DutyIconKeys?.WasEOLSwapped == true;
            model.HasAllowances = dto.DutyEntrys?.AllowanceEntrys?.AllowanceEntry?.Any() == true;
            model.IsPartOfBlock = dto.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsPartOfABlock == true;
            model.TimesheetAdded = dto.DutyBasics?.DutyEssentials?.DutyIconKeys?.TimesheetAdded == true;
            model.IsFinalised = dto.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsFinalised == true;
            model.IsSubmitted = dto.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsSubmitted == true;
            model.IsUnlocked = dto.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsUnlocked == true;
            model.CreatedFromDeclinedAlternateDutyRequest = dto.DutyBasics?.DutyEssentials?.DutyIconKeys?.CreatedFromDeclinedAlternateDutyRequest == true;
            model.IsCancelled = dto.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsCancelled == true;
            model.WorkTime = _rosterCommonMapper.FormatTimeDuration(dto.DutyBasics?.DutyEssentials?.DutyTimes?.WorkTimeInMinutes);
            // HasWorkTime follows whatever FormatTimeDuration returns, so a null or empty
            // formatted string means no work time.
            model.HasWorkTime = !string.IsNullOrEmpty(model.WorkTime);
            model.RestTime = dto.DutyBasics?.DutyEssentials?.DutyTimes?.RestTime;
            // A whitespace-only RestTime also counts as no rest time.
            model.HasRestTime = !string.IsNullOrWhiteSpace(model?.RestTime);
            model.OwningUnitShortName = dto.DutyBasics?.DutyEssentials?.DutySummary?.OwningUnitShortName;
            model.OwningUnitLongName = dto.DutyBasics?.DutyEssentials?.DutySummary?.OwningUnitLongName;
            model.CallOutType = dto?.DutyBasics?.DutyEssentials?.DutySummary?.CallOutType;
            model.BankBookingReference = dto?.DutyBasics?.DutyEssentials?.DutySummary?.BankBookingReference;
            model.UnitSite = dto?.DutyBasics?.DutyEssentials?.DutySummary?.UnitSite;
            model.DutyRate = dto?.DutyBasics?.DutyCosting?.DutyRate;
            model.IsCancelledWithTimesheetEntryBreakdowns = dto?.DutyBasics?.DutyEssentials?.DutyIconKeys?.IsCancelledWithTimesheetEntryBreakdowns == true;
            // Both the icon key and at least one pay flag entry are needed; the key alone with an
            // empty list gives false.
            model.HasPayFlags = dto?.DutyBasics?.DutyEssentials?.DutyIconKeys?.HasPayFlags == true && dto?.DutyPayFlagData?.PayFlagData?.DutyAssignmentPayFlagAndCategory?.Any() == true;
            model.AddTimesheetEnabled = dto?.DutyBasics?.DutyConfigurations?.AddTimesheetEnabled == true;
            model.TimesheetHasEditedTimes = dto?.DutyBasics?.DutyEssentials?.DutyIconKeys?.TimesheetHasEditedTimes == true;
            model.RestTimeInMinutes = restTimeInMinutes;
            // The override is flagged either by its icon key or by non-blank override text, and
            // that text is also copied to PayGradeOverride.
            model.HasGradeOverride = dto?.DutyBasics?.DutyEssentials?.DutyIconKeys?.HasGradeOverride == true || !string.IsNullOrWhiteSpace(dto?.DutyBasics?.DutyEssentials?.DutySummary?.GradeOverrideOnDifferentEnterpriseWorkContractToPosting);
            model.PayGradeOverride = dto?.DutyBasics?.DutyEssentials?.DutySummary?.GradeOverrideOnDifferentEnterpriseWorkContractToPosting;
            model.AssignmentUnit = dto?.DutyBasics?.DutyEssentials?.DutySummary?.AssignmentUnit;
            model.IsAssignmentUnitVisible = !string.IsNullOrWhiteSpace(model.AssignmentUnit);
            // When DutyCancelInfo is missing, the comparison with MinValue is true and the
            // conditional ToString yields null, so CancelledOn is null; it is the empty string
            // only when the date equals DateTime.MinValue.
            model.CancelledOn = dto?.DutyBasics?.DutyCancelInfo?.CancelledOn != DateTime.MinValue ? dto?.DutyBasics?.DutyCancelInfo?.CancelledOn.ToString() : string.Empty;
            model.CancelledLeadTime = dto?.DutyBasics?.DutyCancelInfo?.CancelledLeadTime;
            model.CancelReason = dto?.DutyBasics?.DutyCancelInfo?.DutyCancelReasonName;
            model.TotalDutyCost = _rosterCommonMapper.FormatTotalDutyCost(dto?.DutyBasics?.DutyCosting?.TotalDutyCost);
            model.HasDutyRate = dto?.DutyBasics?.DutyEssentials?.DutyIconKeys?.HasDutyRate == true;
            model.IsOnPublicHoliday = dto?.DutyBasics?.DutyConfigurations?.IsOnPublicHoliday == true;
            model.PlannedTimesDiffer = dto?.DutyBasics?.DutyEssentials?.DutyIconKeys?.PlannedTimesDiffer == true;
            // RefNumber is set on every duty, so with no booking reference it holds only the
            // translated prefix; HasBankBookingReference on the next line needs both a bank duty
            // and a non-blank reference.
            model.RefNumber = _localizationService.Translate("BankDutyRef") + model.BankBookingReference;
            model.HasBankBookingReference = model.IsBankDuty && !string.IsNullOrWhiteSpace(model.BankBookingReference);
            model.RosterLocationDetails = _dutyLocationMapper.MapRosterLocationDetails(dto?.LocationDetails);

            // The DTO holds a single RestPeriodEntry, so it is wrapped in a list for
            // MapRestPeriods, and the list stays empty when there is no entry.
            var restPeriodDuties = new List<SolveZoRestPeriodInfoSolveZoRestPeriodInfoV1>();
            if (dto?.DutyEntrys?.RestPeriods?.RestPeriodEntry != null)
            {
                restPeriodDuties.Add(dto?.DutyEntrys?.RestPeriods?.RestPeriodEntry);
            }

            model.RestPeriods = new ObservableCollection<Models.Common.RestPeriod>(_dutyRestPeriodMapper.MapRestPeriods(restPeriodDuties));
            // The notes, allowances, overtime and pay flag mappers may receive null when those
            // parts of the DTO are absent.
            model.Notes = new ObservableCollection<DutyNote>(_dutyNoteMapper.MapDutyNotes(dto?.DutyNotesInfo?.DutyNotes?.DutyNote));
            model.Allowances = new ObservableCollection<Models.Common.AllowanceModel>(_dutyAllowanceMapper.MapAllowances(dto?.DutyEntrys?.AllowanceEntrys?.AllowanceEntry));
            model.Overtime = new ObservableCollection<Models.Common.OvertimeModel>(_dutyOvertimeMapper.MapOvertime(dto?.DutyEntrys?.OvertimeEntrys?.OvertimeEntry));
            // HasOvertime is taken from the mapped collection, not from the raw entries.
            model.HasOvertime = model.Overtime.Any();

            model.PayFlags = new ObservableCollection<Models.Common.PayFlag>(_dutyPayFlagMapper.MapPayFlags(dto?.DutyPayFlagData?.PayFlagData?.DutyAssignmentPayFlagAndCategory));

            model.ResourcesForDuty = new ObservableCollection<DutyResourceModel>(_assignedStaffMapper.MapTeamAssignedStaff(dutyDuty, grade, isGradeVisible));
            // AssignedStaff and ResourcesForDuty refer to the same collection instance, so a
            // change through one is seen through the other.
            model.AssignedStaff = model.ResourcesForDuty;

            // The icon setup and DutyHelper get the whole model, so they come after every field
            // above is assigned.
            model.DutyIcons = new ObservableCollection<IconKey>(_iconMapper.GetDutyIconKeys(dto.DutyBasics?.DutyEssentials?.DutySummary?.DutyIcons));
            _iconMapper.SetAdditionalIconsBasedOnDuty(model);
            _iconMapper.SetAdditionalDutyIconKeyDescription(model);
            model.UnitNameForDutyCard = DutyHelper.GetUnitNameForDutyCard(model);
            model.HasRestPeriods = model.RestPeriods.Any();
            // When HasRestTime is true, exactly one of these two flags is set, depending on
            // IsTimesheet; when it is false, both are false.
            model.HasRestTimeAndIsNotTimesheet = model.HasRestTime && !model.IsTimesheet;
            model.HasRestTimeAndIsTimesheet = model.HasRestTime && model.IsTimesheet;
            // HasAssignmentNo is always false for team assignments mapped here.
            model.HasAssignmentNo = false;

            return model;
        }
    }
}
