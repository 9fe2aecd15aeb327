/*
 * Checks a call-out time against its on-call duty and the other active call-outs. Validate runs
 * three independent checks and gathers a localized message for each one that fails, in a fixed
 * order. GetWarnings reports only a call-out that runs past the duty's end.
 * FormatValidationMessages joins either list into one newline-separated string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.CallOuts;

namespace Loop.Core.Roster.Validation.Implementations
{
    /// <summary>
    /// Checks a call-out against its on-call duty and the other active call-outs; Validate returns
    /// an empty list and GetWarnings null when nothing is found.
    /// </summary>
    public class CallOutValidator : ICallOutValidator
    {
        /// <summary>
        /// This is both the limit on the summed call-out hours and the number formatted into the
        /// duration message.
        /// </summary>
        private const int MaximumHoursInShift = 24;
        private readonly ILocalizationService _localizationService;

        public CallOutValidator(ILocalizationService localizationService)
        {
            _localizationService = localizationService;
        }

        /// <summary>
        /// Returns null for a null or empty list, so callers can treat null as "nothing to show".
        /// </summary>
        public string FormatValidationMessages(List<string> validationMessages)
        {
            if (validationMessages == null || !validationMessages.Any())
            {
                return null;
            }

            return string.Join(Environment.NewLine, validationMessages.ToArray());
        }
        
        public List<string> Validate(CallOutTime callOutTime, OnCallDuty onCallDuty, List<CallOutTime> activeCallOutTimes)
        {
            List<string> validationMessages = new List<string>();
            
            if (CallOutTimeStartsBeforeShiftStarts(callOutTime, onCallDuty))
            {
                validationMessages.Add(_localizationService.Translate("CalOutStartTimeBeforeShiftStartValidationMessage"));
            }
            
            if (CallOutsDurationIsNotValid(callOutTime, activeCallOutTimes))
            {
                validationMessages.Add(string.Format(_localizationService.Translate("CallOutInvalidDurationValidationMessage"), MaximumHoursInShift));
            }

            if (HasOverlaps(callOutTime, activeCallOutTimes))
            {
                validationMessages.Add(_localizationService.Translate("CallOutOverlapValidationMessage"));
            }

            return validationMessages;
        }

        public List<string> GetWarnings(CallOutTime callOutTime, OnCallDuty onCallDuty, List<CallOutTime> activeCallOutTimes)
        {
            if (CallOutTimeWillAdjustShiftTimes(callOutTime, onCallDuty))
            {
                return new List<string>()
                {
                    _localizationService.Translate("CallOutWillAdjustShiftTimesValidationMessage")
                };
            }

            return null;
        }

        public bool CallOutTimeStartsBeforeShiftStarts(CallOutTime callOutTime, OnCallDuty onCallDuty)
        {
            // The check is strictly earlier, so a call-out starting exactly at the duty's start
            // passes.
            return callOutTime.StartDate < onCallDuty.StartDate;
        }

        public bool CallOutsDurationIsNotValid(CallOutTime callOutTime, List<CallOutTime> activeCallOuts)
        {
            // Durations are parsed from text with the current culture, and unparseable text counts
            // as 0. For example, 10 plus active call-outs of 8 and 7 gives 25, which exceeds 24
            // and is invalid. A total of exactly 24 passes.
            double.TryParse(callOutTime.DurationFormatted, out var totalCallOutDuration);

            // The call-out being checked is left out here so its hours aren't counted twice if the
            // active list contains it.
            foreach (var activeCallOut in activeCallOuts.Where(activeCallOut => activeCallOut != callOutTime))
            {
                double.TryParse(activeCallOut.DurationFormatted, out var duration);
                totalCallOutDuration += duration;
            }
            return totalCallOutDuration > MaximumHoursInShift;
        }

        public bool HasOverlaps(CallOutTime callOutTime, List<CallOutTime> activeCallOutTimes)
        {
            foreach (var callOut in activeCallOutTimes)
            {
                if (callOut == callOutTime)
                {
                    continue;
                }

                // Intervals are treated as half-open. For example, 09:00–10:00 and 10:00–11:00
                // don't overlap, because 10:00 < 10:00 is false.
                if (callOut.StartDate < callOutTime.EndDate && callOutTime.StartDate < callOut.EndDate)
                {
                    // Besides returning true, this marks the checked call-out. The flag is only
                    // ever set here, never cleared, and the loop stops at the first overlap found.
                    callOutTime.HasOverlaps = true;
                    return true;
                }
            }
            return false;
        }

        public bool CallOutTimeWillAdjustShiftTimes(CallOutTime callOutTime, OnCallDuty onCallDuty)
        {
            // The check is strictly later, so ending exactly at the duty's end gives no warning.
            return callOutTime.EndDate > onCallDuty.EndDate;
        }
    }
}
