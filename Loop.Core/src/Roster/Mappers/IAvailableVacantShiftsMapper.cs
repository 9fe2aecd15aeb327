/*
 * Maps the vacant duty list into AvailableDutyModel items, then fills one of them with details on
 * demand.
 */
using Loop.Core.Features;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.RequestDuty;
using System.Collections.Generic;
using AppFeatures = Loop.Core.Features.AppFeatures;

namespace Loop.Core.Roster.Mappers
{
    public interface IAvailableVacantShiftsMapper
    {
        IEnumerable<AvailableDutyModel> MapAvailableDuties(IEnumerable<LoopAvailableVacantDuty> vacantShiftsResponse, AppFeatures appFeatures);
        /// <summary>
        /// Takes the list item together with its fetched details and returns the combined model.
        /// </summary>
        AvailableDutyModel MapAvailableDutyDetails(VacantDutyDetails availableDutyDetails, AvailableDutyModel availableDuty, AppFeatures appFeatures);
    }
}
