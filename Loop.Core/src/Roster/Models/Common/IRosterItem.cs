/*
 * Declares the common shape of a roster item on top of the expandable item state: its dates, kind,
 * multi-day flag, calendar day, features and ordering priority.
 */
using System;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Features;

namespace Loop.Core.Roster.Models.Common
{
    public interface IRosterItem : IExpandableRosterItem
    {
        DateTime Date { get; set; }

        DateTime StartDate { get; set; }

        DateTime EndDate { get; set; }

        /// <summary>
        /// Get-only, so each implementing type supplies its own kind.
        /// </summary>
        RosterItemType RosterItemType { get; }

        bool IsMultiDay { get; set; }

        CalendarDay CalendarDay { get; set; }
        
        AppFeatures AppFeatures { get; set; }

        int OrderPriority { get; set; }
    }
}
