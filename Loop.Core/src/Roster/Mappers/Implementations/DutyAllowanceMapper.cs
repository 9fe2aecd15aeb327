/*
 * Converts several allowance source shapes into lists of AllowanceModel, one overload per source
 * type, by projecting each element with null-tolerant member access. A null input list yields an
 * empty list, and a null element yields a model with null text fields and zero units, so callers
 * never receive null. Only the AllowanceEntry overload uses the injected common mapper, which
 * builds the display string.
 */
namespace Loop.Core.Roster.Mappers.Implementations
{
    using System.Collections.Generic;
    using System.Linq;

    using Loop.Core.Roster.Dto;
    using Loop.Core.Roster.Mappers.Implementations;
    using Loop.Core.Roster.Models.Common;

    public class DutyAllowanceMapper : IDutyAllowanceMapper
    {
        private readonly IRosterCommonMapper _rosterCommonMapper;

        public DutyAllowanceMapper(IRosterCommonMapper rosterCommonMapper)
        {
            _rosterCommonMapper = rosterCommonMapper;
        }

        public List<AllowanceModel> MapAllowances(IList<AllowanceEntryAllowanceEntryV1> allowances)
        {
            // Units falls back to 0 rather than null, so even a null element produces Units = 0.
            return allowances?.Select(allowance => new AllowanceModel
            {
                Duration = allowance?.Duration,
                Rate = allowance?.Rate,
                Units = (decimal?)(allowance?.Units ?? 0)
            })?.ToList() ?? new List<AllowanceModel>();
        }

        public List<AllowanceModel> MapAllowances(IList<SolveZoAllowanceSolveZoAllowanceV1> allowances)
        {
            return allowances?.Select(allowance => new AllowanceModel
            {
                Duration = allowance?.Duration,
                Rate = allowance?.Rate,
                Units = (decimal?)(allowance?.Units ?? 0)
            })?.ToList() ?? new List<AllowanceModel>();
        }
        
        public List<AllowanceModel> MapAllowances(IList<AllowanceEntry> allowances)
        {
            // ValueString uses the formatted duration when Duration is present and non-zero, and
            // otherwise formats Units. For example, Duration 0 with Units 2.5 goes through
            // ToUnitString(2.5), and a null element reaches ToUnitString with null. Duration is
            // also kept as its ToString text, and missing IDs default to 0.
            return allowances?.Select(allowance => new AllowanceModel
            {
                ValueString = allowance?.Duration.HasValue == true && allowance.Duration != 0 ? _rosterCommonMapper.FormatTimeDuration(allowance?.Duration) : _rosterCommonMapper.ToUnitString((decimal?)allowance?.Units),
                Duration = allowance?.Duration != null ? allowance.Duration.ToString() : null,
                Rate = allowance?.Rate,
                Units = (decimal?)(allowance?.Units ?? 0),
                ReasonID = allowance?.ReasonID ?? 0,
                ReasonName = allowance?.ReasonName,
                WorkRateID = allowance?.WorkRateID ?? 0,
                WorkRateDescription = allowance?.WorkRateDescription,
                ManuallyEntered = allowance?.ManuallyEntered ?? false,
                TimesheetEntryBreakdownID = allowance?.TimesheetEntryBreakdownID ?? 0,
            })?.ToList() ?? new List<AllowanceModel>();
        }
    }
}
