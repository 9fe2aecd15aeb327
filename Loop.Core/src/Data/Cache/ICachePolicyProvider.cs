/*
 * Hands out one CacheBlob per cached data set. Fixed blobs cover roster settings, lookup lists,
 * feature toggles and filter settings. Parametrised blobs are built from a week date, a from/to
 * date range or a user id, so each distinct argument can yield its own blob.
 */
using System;
using Loop.Core.Roster.Models.ExternalCalendar;

namespace Loop.Core.Data.Cache
{
    public interface ICachePolicyProvider
    {
        /// <summary>
        /// A key prefix string; ICacheRepository and ICacheService both offer removal of every key
        /// starting with a given string.
        /// </summary>
        string HealthRosterKeyPrefix { get; }

        CacheBlob HealthRosterSettings();

        CacheBlob HealthRosterPublicHolidays();

        CacheBlob HealthRosterUserDetails();

        CacheBlob HealthRosterAvailabilityTypes();

        CacheBlob HealthRosterCancelReasons();

        CacheBlob HealthRosterGrades();

        CacheBlob HealthRosterGradeTypes();

        CacheBlob BankDutyFilterSettings();

        CacheBlob UnitPreferenceFilterSettings();

        CacheBlob PersonalRosterForWeek(DateTime date);

        CacheBlob CloudStaffDutyAssignments(DateTime date);

        CacheBlob PersonTempStaffAvailabilities(DateTime from, DateTime to);

        CacheBlob HealthRosterFeatureToggles();

        CacheBlob ExternalCalendarsEvents(DateTime from, DateTime to);

        CacheBlob PersonalRosterForWeekSwaps(DateTime date);

        CacheBlob UserProfile(int userId);

        CacheBlob PayPeriodConfirmationHistoricalTabFilterSettings();

        CacheBlob SwapCandidateDutiesFilterSettings();
    }
}
