/*
 * Builds leave entitlement episodes from non-effectives, then adds rule breakages and
 * non-effective details to each episode. Both later steps take an episode and return one.
 */
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Enums;
using Loop.Core.Features;
using Loop.Core.Roster.Models.HealthRoster;
using Loop.Core.Roster.Models.Leave;
using Loop.Core.Roster.Models.Personal;
using System.Collections.Generic;
using AppFeatures = Loop.Core.Features.AppFeatures;

namespace Loop.Core.Roster.Mappers
{
    public interface ILeaveEntitlementEpisodeMapper
    {
        /// <summary>
        /// Needs the person's non-effective minutes per day and the chosen LeaveEntitlementUnits
        /// alongside the raw non-effectives.
        /// </summary>
        IEnumerable<LeaveEntitlementEpisodeModel> MapEntitlementEpisodes(IList<LoopNonEffective> nonEffectives, double personNonEffMinsPerDay, LeaveEntitlementUnits units, AppFeatures appFeatures, HealthRosterSettings healthRosterSettings);

        LeaveEntitlementEpisodeModel MapEpisodeRuleBreakages(IList<NonEffRuleBreakage> ruleBreakages, LeaveEntitlementEpisodeModel episode);

        LeaveEntitlementEpisodeModel MapNonEffectiveDetails(LeaveEntitlementEpisodeModel episode, NonEffectiveForPersonDetails nonEffectiveDetails, string postingId);
    }
}
