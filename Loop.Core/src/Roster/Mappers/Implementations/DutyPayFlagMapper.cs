/*
 * Flattens pay flag records from three source types into the common PayFlag model of name,
 * description and icon. A null input list yields an empty list, and a null element yields a
 * PayFlag whose fields are all null.
 */
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Common;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public class DutyPayFlagMapper : IDutyPayFlagMapper
    {
        /// <summary>
        /// This overload and the one for DutyAssignmentPayFlagAndCategory read the same
        /// PayFlagName, PayFlagDescription and PayFlagCategoryIcon fields, while the SolveZo shape
        /// names them Name, Description and Icon.
        /// </summary>
        public List<PayFlag> MapPayFlags(IList<DutyAssignmentPayFlagAndCategoryDutyAssignmentPayFlagAndCategoryV1> payFlags)
        {
            return payFlags?.Select(payFlag => new PayFlag
            {
                Name = payFlag?.PayFlagName,
                Description = payFlag?.PayFlagDescription,
                Icon = payFlag?.PayFlagCategoryIcon
            }).ToList() ?? new List<PayFlag>();
        }

        public List<PayFlag> MapPayFlags(IList<SolveZoPayFlagSolveZoPayFlagV1> payFlags)
        {
            return payFlags?.Select(payFlag => new PayFlag
            {
                Name = payFlag?.Name,
                Description = payFlag?.Description,
                Icon = payFlag?.Icon
            }).ToList() ?? new List<PayFlag>();
        }
        
        public List<PayFlag> MapPayFlags(IList<DutyAssignmentPayFlagAndCategory> payFlags)
        {
            return payFlags?.Select(payFlag => new PayFlag
            {
                Name = payFlag?.PayFlagName,
                Description = payFlag?.PayFlagDescription,
                Icon = payFlag?.PayFlagCategoryIcon
            }).ToList() ?? new List<PayFlag>();
        }
    }
}
