/*
 * Declares conversions from swap DTOs into swap models. These cover baskets, basket details,
 * candidate search summaries, proposed assessments, filter details and org unit swap
 * configuration.
 */
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.EmployeeAccess.Swaps;
using Loop.Core.Roster.Models.Swaps;
using Loop.Core.Roster.Models.Swaps.SwapsPotentialCandidates;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Loop.Core.Features;
using AppFeatures = Loop.Core.Features.AppFeatures;

namespace Loop.Core.Roster.Mappers
{
    public interface ISwapMapper
    {
        /// <summary>
        /// Returns an ObservableCollection, so the baskets raise change notifications when items
        /// are added or removed.
        /// </summary>
        ObservableCollection<SwapBasket> MapSwapBaskets(IEnumerable<SwapBasketDto> swapBasketsDto);
        /// <summary>
        /// swapCandidateId defaults to null and isReceiving to false, so the short call maps
        /// details with no candidate and not as the receiving side.
        /// </summary>
        SwapBasketDetails MapSwapBasketDetails(SwapBasketDetailsDto swapBasketDetailsDto, int? swapCandidateId = null, bool isReceiving = false);
        SwapCandidatesSearchSummary MapSwapCandidatesSearchSummary(SwapCandidatesSearchSummaryDataDto candidatesSearchSummaryDataDto, AppFeatures appFeatures);
        ProposedSwapAssessments MapProposedSwapAssessments(ProposedSwapAssessmentsDto proposedSwapAssessmentsDto);
        FilterDetails MapSwapFilterDetails(SwapFilterDetailsDataDto filterDetailsDataDto);
        OrgUnitSwapsConfiguration MapOrgUnitSwapDates(OrgUnitSwapsConfigurationDataDto organizationSwapsConfigurationDataDto);
    }
}
