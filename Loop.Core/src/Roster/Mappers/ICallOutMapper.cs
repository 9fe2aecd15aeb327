/*
 * Maps call-out rates and reasons from the server. It builds a CallOut in two steps: initial
 * details come from an OnCallDuty, then additional details are merged in from the assigned duty
 * details.
 */
using Loop.Core.Roster.Dto.CallOuts;
using Loop.Core.Roster.Models.CallOuts;
using System.Collections.Generic;

namespace Loop.Core.Roster.Mappers
{
    public interface ICallOutMapper
    {
        RatesReasons MapRatesReasons(CallOutRatesAndReasonsDto ratesReasonsResponse);
        List<CallOutRate> MapRates(IEnumerable<CallOutRateDto> rates);
        List<CallOutReason> MapReasons(IEnumerable<CallOutReasonDto> reasons);
        Models.CallOuts.CallOut MapCallOutInitialDetails(OnCallDuty onCallDuty);
        Models.CallOuts.CallOut MapCallOutAdditionalDetails(Models.CallOuts.CallOut callout, Dto.AssignedDutyDetails assignedDutyDetails);
    }
}
