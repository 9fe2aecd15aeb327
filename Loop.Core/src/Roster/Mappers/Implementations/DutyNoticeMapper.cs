/*
 * Builds a comma-separated tag string for a duty: its notices lowercased with spaces removed,
 * leaving out any notice reading "notes" in any case, then "primary" and "bank" when the
 * requirement or fulfillment type names equal those words ignoring case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Roster.Dto;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public class DutyNoticeMapper : IDutyNoticeMapper
    {
        public string GetDutyNoticesAsString(LocationViewDuty duty)
        {
            List<string> notices = new List<string>();
            if (duty != null)
            {
                if (duty.Notices?.Any() == true)
                {
                    // For example, notices "Night Shift" and "Notes" give just "nightshift"; the
                    // "notes" check lowercases the text but does not strip spaces.
                    notices = duty?.Notices
                        ?.Where(notice => !string.IsNullOrEmpty(notice?.Notice) && notice.Notice?.ToLower() != "notes")
                        ?.Select(n => n.Notice?.ToLower().Replace(" ", string.Empty)).ToList();
                }
            }

            if (!string.IsNullOrEmpty(duty?.RequirementTypeName))
            {
                if (duty?.RequirementTypeName.ToLower() == "primary")
                {
                    notices.Add(duty.RequirementTypeName.ToLower());
                }
            }

            if (!String.IsNullOrEmpty(duty?.FulfillmentTypeName))
            {
                if (duty.FulfillmentTypeName.ToLower() == "bank")
                {
                    notices.Add(duty.FulfillmentTypeName.ToLower());
                }
            }

            // A null duty, or one with no kept notices and neither type match, ends here with an
            // empty string.
            if (notices.Count == 0)
            {
                return string.Empty;
            }
            return string.Join(",", notices);
        }
    }
}
