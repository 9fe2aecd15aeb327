/*
 * Turns service records into per-person roster models. A denied or cancelled duty request becomes
 * a DeniedRequestForPerson, and an availability record becomes either an availability or an
 * unavailability entry. Missing source fields mostly fall back to DateTime.MinValue, null or
 * false. Lookups for duty types, icons, notes, locations and text go through the injected helper
 * mappers and localization service that the rest of the partial class shares.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Personal;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public partial class DutyMapper : IDutyMapper
    {
        private DeniedRequestForPerson MapCancelledDutyRequest(SolveZoDutyRequestsODataSolveZoDutyRequestsODataV1 dr)
        {
            var cancelledDuty = new DeniedRequestForPerson();
            // The start and end stay nullable here so the "HH:mm" strings below can be formatted
            // separately from the MinValue-defaulted dates.
            var startTime = dr?.DutyTimes?.StartTime; 
            var endTime = dr?.DutyTimes?.EndTime;
            var startDate = startTime ?? DateTime.MinValue;
            var endDate = endTime ?? DateTime.MinValue;
            // The rest minutes go through a string and TryParse. If DutyTimes is null, the whole
            // chain yields a null string, TryParse fails and breakMinutes stays 0.
            int.TryParse(dr?.DutyTimes?.RestTimeInMinutes.ToString(), out var breakMinutes);
            cancelledDuty.Date = startDate;
            cancelledDuty.Id = dr?.DutySummary?.DutyID;
            cancelledDuty.DutyType = _rosterCommonMapper.GetDutyType(dr?.DutySummary?.SolveZoDutyType);
            cancelledDuty.ShiftType = _rosterCommonMapper.GetShiftType(dr?.DutySummary?.ShiftType);
            cancelledDuty.StartDate = startDate;
            cancelledDuty.EndDate = endDate;
            // GetValueOrDefault on a missing time gives default(DateTime), which is midnight, so
            // the string becomes "00:00" rather than empty.
            cancelledDuty.StartTime = startTime.GetValueOrDefault().ToString("HH:mm");
            cancelledDuty.EndTime = endTime.GetValueOrDefault().ToString("HH:mm");
            cancelledDuty.PlannedStartTime = dr?.DutyTimes?.PlannedStartTime ?? DateTime.MinValue;
            cancelledDuty.PlannedEndTime = dr?.DutyTimes?.PlannedEndTime ?? DateTime.MinValue;
            cancelledDuty.ActivityName = dr?.DutySummary?.ActivityName;
            cancelledDuty.ShiftName = dr?.DutySummary?.ShiftName;
            cancelledDuty.ShiftShortName = dr?.DutySummary?.ShiftShortName;
            cancelledDuty.HasActivityReference = false;
            cancelledDuty.Site = dr?.DutySummary?.Site;
            cancelledDuty.HasNotes = dr?.DutyNotesText?.DutyNoteText?.Any() == true;
            // IsCancelled is true only when the mapped type is CANCELLED. Any other type is
            // treated as a denied request, yet IsCancelledOrDenied is still set true further down.
            cancelledDuty.IsCancelled = cancelledDuty.DutyType == DutyType.CANCELLED;
            cancelledDuty.WorkTime = dr?.DutyTimes?.WorkTime;
            cancelledDuty.HasWorkTime = !string.IsNullOrEmpty(cancelledDuty.WorkTime);
            cancelledDuty.RestTime = dr?.DutyTimes?.RestTime;
            cancelledDuty.HasRestTime = !string.IsNullOrWhiteSpace(cancelledDuty.RestTime);
            cancelledDuty.OwningUnitShortName = dr?.DutySummary?.OwningUnitShortName;
            cancelledDuty.OwningUnitLongName = dr?.DutySummary?.OwningUnitLongName;
            cancelledDuty.CallOutType = dr?.DutySummary?.CallOutType;
            cancelledDuty.BankBookingReference = dr?.DutySummary?.BankBookingReference;
            cancelledDuty.UnitSite = dr?.DutySummary?.UnitSite;
            cancelledDuty.AssignmentNo = dr?.DutySummary?.AssignmentNumber;
            cancelledDuty.AssignmentUnit = dr?.DutySummary?.AssignmentUnit;
            cancelledDuty.IsAssignmentUnitVisible = !string.IsNullOrWhiteSpace(cancelledDuty.AssignmentUnit);
            cancelledDuty.ShiftShortName = dr?.DutySummary?.ShiftShortName;
            cancelledDuty.ShiftName = dr?.DutySummary?.ShiftName;
            // The reference is built even when BankBookingReference is null, giving just the
            // translated prefix. HasBankBookingReference decides whether it counts.
            cancelledDuty.RefNumber = _localizationService.Translate("BankDutyRef") + cancelledDuty.BankBookingReference;
            // Besides a non-blank reference, this also requires the model's IsBankDuty to be true.
            cancelledDuty.HasBankBookingReference = !string.IsNullOrWhiteSpace(cancelledDuty.BankBookingReference) && cancelledDuty.IsBankDuty;
            cancelledDuty.RosterLocationDetails = _dutyLocationMapper.MapRosterLocationDetails(dr?.RosterLocationDetails);
            cancelledDuty.RestTimeInMinutes = breakMinutes;
            // ShiftName replaces the activity name only when ActivityFullName is exactly empty. A
            // null or whitespace value is kept as is.
            cancelledDuty.ActivityFullName = dr?.DutySummary?.ActivityFullName == string.Empty ? dr.DutySummary?.ShiftName : dr?.DutySummary?.ActivityFullName;
            cancelledDuty.IsCancelledOrDenied = true;
            cancelledDuty.Notes = new ObservableCollection<Models.Duties.DutyNote>(_dutyNoteMapper.MapDutyNotes(dr?.DutyNotesText?.DutyNoteText));
            cancelledDuty.DutyIcons = new ObservableCollection<Models.Duties.IconKey>(_iconMapper.GetDutyIconKeys(dr?.DutySummary?.DutyIcons)?.ToList());
            // This runs last, so the icon mapper receives the object after DutyIcons and every
            // other field have been filled in.
            _iconMapper.SetAdditionalDutyIconKeyDescription(cancelledDuty);
            return cancelledDuty;
        }


        /// <summary>
        /// Builds an availability entry. Date mirrors Start, so a null record gets MinValue for
        /// Date, StartDate and EndDate.
        /// </summary>
        private AvailabilityForPerson MapAvailability(SolveZoAvailabilitiesODataSolveZoAvailabilitiesV1 x)
        {
            var item = new AvailabilityForPerson()
            {
                Id = x?.Id,
                StartDate = x?.Start ?? DateTime.MinValue,
                EndDate = x?.End ?? DateTime.MinValue,
                Type = x?.Type
            };
            // A blank or whitespace title is replaced by the localized "Available" text.
            item.Title = string.IsNullOrWhiteSpace(x?.Title) ? _localizationService.Translate("Available") : x.Title;
            item.Comments = x?.Comments;
            // A null CanBeRemoved counts as false.
            item.CanBeRemoved = x?.CanBeRemoved == true;
            item.Date = x?.Start ?? DateTime.MinValue;


            return item;
        }

        /// <summary>
        /// Mirrors MapAvailability on the same record type. It differs only in the resulting model
        /// and in falling back to the localized "Unavailable" title.
        /// </summary>
        private UnAvailabilityForPerson MapUnAavailability(SolveZoAvailabilitiesODataSolveZoAvailabilitiesV1 x)
        {
            var item = new UnAvailabilityForPerson()
            {
                Id = x?.Id,
                StartDate = x?.Start ?? DateTime.MinValue,
                EndDate = x?.End ?? DateTime.MinValue,
                Type = x?.Type
            };
            item.Title = string.IsNullOrWhiteSpace(x?.Title) ? _localizationService.Translate("Unavailable") : x.Title;
            item.Comments = x?.Comments;
            item.CanBeRemoved = x?.CanBeRemoved == true;
            item.Date = x?.Start ?? DateTime.MinValue;
            return item;
        }
    }
}
