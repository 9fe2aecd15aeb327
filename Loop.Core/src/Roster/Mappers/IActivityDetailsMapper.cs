/*
 * Contract for filling a roster item with activity details, given the enabled app features and
 * whether other people's grades may be shown.
 */
using Loop.Core.Roster.Dto;
using Loop.Core.Features;
using Loop.Core.Roster.Models.Common;
using AppFeatures = Loop.Core.Features.AppFeatures;

namespace Loop.Core.Roster.Mappers
{
    public interface IActivityDetailsMapper
    {
        IRosterItem MapActivityDetails(IRosterItem rosterItem, ActivityDetails activityDetails, AppFeatures appFeatures, bool canShowOtherPeoplesGrade);
    }
}
