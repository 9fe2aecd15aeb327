/*
 * Three overloads normalise pay flags from different assignment payload shapes into one PayFlag
 * list, so later code can treat all pay flags alike.
 */
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Common;
using System.Collections.Generic;

namespace Loop.Core.Roster.Mappers
{
    public interface IDutyPayFlagMapper
    {
        List<PayFlag> MapPayFlags(IList<DutyAssignmentPayFlagAndCategoryDutyAssignmentPayFlagAndCategoryV1> payFlags);
        List<PayFlag> MapPayFlags(IList<SolveZoPayFlagSolveZoPayFlagV1> payFlags);
        List<PayFlag> MapPayFlags(IList<DutyAssignmentPayFlagAndCategory> payFlags);
    }
}
