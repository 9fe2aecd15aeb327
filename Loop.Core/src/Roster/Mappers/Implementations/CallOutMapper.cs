/*
 * Maps call-out rate and reason lists and builds CallOut view models from on-call duties.
 * MapCallOutInitialDetails creates the CallOut from an OnCallDuty with empty notes.
 * MapCallOutAdditionalDetails later fills in notes, rest start, assignment unit and posting id on
 * that same object from AssignedDutyDetails. Both steps recompute the call-out icons through the
 * injected IRosterIconMapper, passing it the CallOut as it stands at that moment.
 */
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.CallOuts;
using Loop.Core.Roster.Models.CallOuts;
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Roster.Models.Duties;
using System.Collections.ObjectModel;
using DutyNote = Loop.Core.Roster.Models.Duties.DutyNote;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public class CallOutMapper : ICallOutMapper
    {
        private readonly IRosterIconMapper _iconMapper;

        public CallOutMapper(IRosterIconMapper rosterIconMapper)
        {
            _iconMapper = rosterIconMapper;
        }

        /// <summary>
        /// A null list gives null rather than an empty list. A null element still yields a
        /// CallOutRate with a default ID and IsDefault and null text fields.
        /// </summary>
        public List<CallOutRate> MapRates(IEnumerable<CallOutRateDto> rates)
        {
            if (rates == null) return null;

            return rates.Select(x =>
                new CallOutRate
                {
                    ID = x?.ID ?? default,
                    IsDefault = x?.IsDefault ?? default,
                    Code = x?.Code,
                    Description = x?.Description,
                }).ToList();
        }

        /// <summary>
        /// Follows the same null rules as MapRates: null input returns null, and null elements
        /// become entries with default values.
        /// </summary>
        public List<CallOutReason> MapReasons(IEnumerable<CallOutReasonDto> reasons)
        {
            if (reasons == null) return null;

            return reasons.Select(x =>
                new CallOutReason
                {
                    ID = x?.ID ?? default,
                    IsDefault = x?.IsDefault ?? default,
                    Name = x?.Name,
                    Description = x?.Description,
                }).ToList();
        }

        /// <summary>
        /// A null response still yields a RatesReasons object, with both lists null.
        /// </summary>
        public RatesReasons MapRatesReasons(CallOutRatesAndReasonsDto ratesReasonsResponse) =>
            new RatesReasons
            {
                Rates = MapRates(ratesReasonsResponse?.Rates),
                Reasons = MapReasons(ratesReasonsResponse?.Reasons)
            };

        public CallOut MapCallOutInitialDetails(OnCallDuty onCallDuty)
        {
            // A null IsCancelled becomes false, and HasWorkUnit is true only for a non-blank
            // resourcing unit. Notes start empty until MapCallOutAdditionalDetails fills them.
            // Icons are computed only after all these fields are set, because the icon mapper
            // receives this object.
            var currentCallOut = new CallOut()
            {
                Id = onCallDuty.Id,
                Name = onCallDuty.Name,
                StartTime = onCallDuty.StartTime,
                EndTime = onCallDuty.EndTime,
                Date = onCallDuty.Date,
                StartDate = onCallDuty.StartDate,
                EndDate = onCallDuty.EndDate,
                IsExpanded = onCallDuty.IsExpanded,
                WorkTime = onCallDuty.WorkTime,
                HasWorkTime = onCallDuty.HasWorkTime,
                RestTime = onCallDuty.RestTime,
                HasRestTime = onCallDuty.HasRestTime,
                WorkUnit = onCallDuty.ResourcingUnit,
                HasWorkUnit = !string.IsNullOrWhiteSpace(onCallDuty.ResourcingUnit),
                RosterLocationDetails = onCallDuty.RosterLocationDetails,
                Notes = new ObservableCollection<DutyNote>(),
                IsCancelled = onCallDuty.IsCancelled ?? false,
                CallOutTypeName = onCallDuty.CallOutTypeName,
                CallOutTypeID = onCallDuty.CallOutTypeID,
                CancellationTime = onCallDuty.CancellationTime,
                CancelledLeadTime = onCallDuty.CancelledLeadTime,
                CancelReason = onCallDuty.CancelReason
            };

            // map call out icons
            currentCallOut.CallOutIcons = new ObservableCollection<IconKey>(_iconMapper.MapCallOutIcons(currentCallOut));

            return currentCallOut;
        }

        public CallOut MapCallOutAdditionalDetails(CallOut callout, AssignedDutyDetails assignedDutyDetails)
        {
            var notes = new ObservableCollection<DutyNote>();
            // Notes must be non-null here, since they are enumerated directly. Each note is
            // reduced to its text, author and created time, and a missing Created time becomes the
            // text of the default value.
            foreach (var dutyNote in assignedDutyDetails.Notes)
            {
                //Limit notes to certain fields
                notes.Add(new DutyNote
                {
                    Text = dutyNote.Text,
                    DisplayUser = dutyNote.CreatedBy,
                    Created = (dutyNote.Created ?? default).ToString()
                });
            }

            callout.Notes = notes;

            // map call out icons
            callout.CallOutIcons = new ObservableCollection<IconKey>(_iconMapper.MapCallOutIcons(callout));
            // Icons are rebuilt after the notes are replaced but before these three fields are
            // set. The icon mapping therefore sees the new notes but the old rest start,
            // assignment unit and posting id. Rest start is the first rest period's start as HH:mm
            // text, or null when there are no periods.
            callout.RestStartTime = assignedDutyDetails.RestPeriods?.FirstOrDefault()?.StartTime?.ToString("HH:mm");
            callout.AssignmentUnit = assignedDutyDetails.AssignmentUnitShortName;

            callout.PostingId = assignedDutyDetails.PostingId;

            return callout;
        }

    }
}
