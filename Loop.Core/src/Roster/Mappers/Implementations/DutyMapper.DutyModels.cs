/*
 * Converts roster data objects into duty models for display. MapNonEffective turns one set of
 * non-effective (absence) details into a NonEffectiveForPerson. It fills the fields from the
 * source data, then sets the day description and the status icons. MapAssignedDuties runs each
 * duty assignment through MapAssignedDuty. Both methods use the class's common, note, icon and
 * localization mapper fields.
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
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Models.Team;
using AppFeatures = Loop.Core.Features.AppFeatures;
using DutyNote = Loop.Core.Roster.Models.Duties.DutyNote;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public partial class DutyMapper : IDutyMapper
    {
        /// <summary>
        /// Never returns null: a null input gives an empty DutyModel, and any other input gives a
        /// NonEffectiveForPerson typed as DutyModel.
        /// </summary>
        public DutyModel MapNonEffective(
            SolveZoNonEffectiveDetailsSolveZoNonEffectiveDetailsV1 duty)
        {
            if (duty == null)
            {
                return new DutyModel();
            }

            // A missing StartDateTime or EndDateTime becomes default(DateTime), so that date is
            // 0001-01-01 and its time text is "00:00". Reason fills both Id and the short name.
            // HasWorkTime is true only when the formatted hours string is not blank. HasNotes is
            // true only when the note list exists and has at least one item.
            var nonEffectiveModel = new NonEffectiveForPerson
            {
                TeamDutyFilters = new TeamDutyFilters(), 
                Id = duty.Reason,
                Date = duty.StartDateTime ?? default,
                StartDate = duty.StartDateTime ?? default,
                EndDate = duty.EndDateTime ?? default,
                StartTime = (duty.StartDateTime ?? default).ToString("HH:mm"),
                EndTime = (duty.EndDateTime ?? default).ToString("HH:mm"),
                WorkTime = _rosterCommonMapper.HoursFormatted(Convert.ToDouble(duty.ContractedHours)),
                HasWorkTime = !string.IsNullOrWhiteSpace(_rosterCommonMapper.HoursFormatted(Convert.ToDouble(duty.ContractedHours))),
                RosterItemType = RosterItemType.NonEffective,
                DutyType = _rosterCommonMapper.GetDutyType(null),
                ShiftType = _rosterCommonMapper.GetShiftType(null),
                IsUnlocked = duty.IsUnlocked ?? default,
                AffectedSincePayPeriodConfirmation = duty.AffectedSincePayPeriodConfirmation ?? default,
                NonEffectiveStatus = _rosterCommonMapper.GetNonEffectiveStatus(duty.Status),
                NonEffectiveReasonGroup = _rosterCommonMapper.GetNonEffectiveReasonGroup(null),
                NonEffectiveReasonFullName = duty.ReasonFullName,
                NonEffectiveReasonShortName = duty.Reason,
                IsPartialDay = duty.IsPartialDay ?? default,
                IsFullyUnfinalised = duty.IsFullyUnfinalised ?? default,
                IsPartFinalised = duty.IsPartFinalised ?? default,
                IsFullyFinalised = duty.IsFullyFinalised ?? default,
                IsPartFinalisedPartSubmitted = duty.IsPartFinalisedPartSubmitted ?? default,
                IsFullyFinalisedPartSubmitted = duty.IsFullyFinalisedPartSubmitted ?? default,
                IsFullySubmitted = duty.IsFullySubmitted ?? default,
                CanRequestBeRemoved = duty.CanBeRemoved ?? default,
                ActivityFullName = duty.ReasonFullName,
                UnitNameVisible = false,
                HasNotes = duty.NonEffectiveNotes?.NonEffectiveNote?.Any() == true,
                Notes =
                    new ObservableCollection<DutyNote>(
                        _dutyNoteMapper.MapDutyNotes(duty.NonEffectiveNotes?.NonEffectiveNote))
            };

            // This must run after the initializer because it reads IsPartialDay. The chained
            // assignment gives NonEffectiveDayDescription and ActivityName the same upper-cased
            // translation of "PartialDay" or "FullDay".
            nonEffectiveModel.NonEffectiveDayDescription = nonEffectiveModel.ActivityName =
                nonEffectiveModel.IsPartialDay
                    ? _localizationService.Translate("PartialDay").ToUpper() :
                    _localizationService.Translate("FullDay").ToUpper();

            // Only Requested and Approved statuses set DutyIcons. Any other status leaves DutyIcons
            // as the initializer left it.
            switch (nonEffectiveModel.NonEffectiveStatus)
            {
                case NonEffectiveStatus.Requested:
                    // Each status that sets icons replaces the collection with a single icon key
                    // for that status.
                    nonEffectiveModel.DutyIcons = new ObservableCollection<IconKey>(new List<IconKey>()
                    { _iconMapper.GetNonEffectiveIconKey(NonEffectiveIcon.REQUESTED)});
                    break;
                case NonEffectiveStatus.Approved:
                    nonEffectiveModel.DutyIcons = new ObservableCollection<IconKey>(new List<IconKey>()
                        {_iconMapper.GetNonEffectiveIconKey(NonEffectiveIcon.APPROVED)});
                    break;
            }

            return nonEffectiveModel;
        }

        /// <summary>
        /// Each assignment is mapped with the third argument set to true. The results are cast to
        /// DutyModel in the same order as the input.
        /// </summary>
        public List<DutyModel> MapAssignedDuties(IList<LoopDutyAssignmentsLoopDutyAssignment> dutyAssignments, AppFeatures appFeatures)
        {
            List<DutyModel> resultItems =  dutyAssignments?.Select(x => MapAssignedDuty(x, appFeatures, true))
                .Cast<DutyModel>().ToList();

            // The null-conditional call gives null when dutyAssignments is null. Replacing it here
            // means callers get an empty list rather than null.
            if (resultItems == null)
            {
                resultItems = new List<DutyModel>();
            }
            
            return resultItems;
        }
    }
}
