/*
 * Declares one conversion from a list of other staff duty DTOs to models. It also takes the app
 * features and whether other people's grades may be shown.
 */
using Loop.Core.Features;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.RequestDuty;
using System.Collections.Generic;
using AppFeatures = Loop.Core.Features.AppFeatures;

namespace Loop.Core.Roster.Mappers
{
    public interface IOtherStaffDutyMapper
    {
        IEnumerable<OtherStaffDutyModel> MapOtherStaffDuties(IList<LoopOtherStaffDuty> loopOtherStaffDutys, AppFeatures appFeatures, bool canShowOtherPeoplesGrade);
    }
}
