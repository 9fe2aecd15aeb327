/*
 * Declares call-out time checks against an on-call duty and the active call-out times. Errors and
 * warnings come back as string lists, and FormatValidationMessages turns such a list into one
 * string.
 */
using Loop.Core.Roster.Models.CallOuts;
using System.Collections.Generic;

namespace Loop.Core.Roster.Validation
{
    public interface ICallOutValidator
    {
        string FormatValidationMessages(List<string> validationMessages);

        List<string> Validate(CallOutTime callOutTime, OnCallDuty onCallDuty, List<CallOutTime> activeCallOutTimes);

        List<string> GetWarnings(CallOutTime callOutTime, OnCallDuty onCallDuty, List<CallOutTime> activeCallOutTimes);
    }
}
