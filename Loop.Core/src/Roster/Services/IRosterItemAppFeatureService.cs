/*
 * Declares how roster items and their location details are limited by the enabled AppFeatures.
 * Every method returns nothing, so any result has to land on the objects passed in.
 */
using Loop.Core.Features;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Models.Common;
using System.Collections.Generic;

namespace Loop.Core.Roster.Services
{
    public interface IRosterItemAppFeatureService
    {
        void SetLimitationsBasedOnAppFeatures(IEnumerable<IRosterItem> rosterItems, AppFeatures appFeatures, CalendarDay calendarDay = null);

        void SetLimitationsBasedOnAppFeatures(IRosterItem rosterItem, AppFeatures appFeatures, CalendarDay calendarDay = null);
        void SetLocationDetailsBasedOnAppFeatures(IRosterItemLocationDetails rosterItemLocationDetails, AppFeatures appFeatures);
    }
}
