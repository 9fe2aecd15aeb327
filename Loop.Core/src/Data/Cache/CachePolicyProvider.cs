/*
 * Builds CacheBlob descriptors pairing a cache key with a lifetime for each kind of cached data.
 * Most keys start with the "HR" prefix so they can be removed together with one prefix delete, and
 * date-based keys embed the date text so each day or range gets its own entry. Keys are matched
 * exactly, so changing a key's text leaves entries stored under the old key unreachable.
 */
using System;
using Loop.Core.Customers;

namespace Loop.Core.Data.Cache
{
    public class CachePolicyProvider : ICachePolicyProvider
    {
        public string HealthRosterKeyPrefix => "HR";

        public CacheBlob HealthRosterSettings()
        {
            return new CacheBlob(
                $"{HealthRosterKeyPrefix}Settings",
                TimeSpan.FromHours(24));
        }

        /// <summary>
        /// TimeSpan.MaxValue gives these settings no finite lifetime, unlike the 24-hour entries.
        /// </summary>
        public CacheBlob HealthRosterPublicHolidays()
        {
            return new CacheBlob(
                $"{HealthRosterKeyPrefix}PublicHolidays",
                TimeSpan.MaxValue);
        }

        public CacheBlob HealthRosterUserDetails()
        {
            return new CacheBlob(
                $"{HealthRosterKeyPrefix}UserDetails",
                TimeSpan.FromHours(24));
        }

        public CacheBlob HealthRosterAvailabilityTypes()
        {
            return new CacheBlob(
                $"{HealthRosterKeyPrefix}AvailabilityTypes",
                TimeSpan.FromHours(24));
        }

        public CacheBlob HealthRosterCancelReasons()
        {
            return new CacheBlob(
                $"{HealthRosterKeyPrefix}CancelReasons",
                TimeSpan.FromHours(24));
        }

        public CacheBlob HealthRosterGrades()
        {
            return new CacheBlob(
                $"{HealthRosterKeyPrefix}Grades",
                TimeSpan.FromHours(24));
        }

        public CacheBlob HealthRosterGradeTypes()
        {
            return new CacheBlob(
                $"{HealthRosterKeyPrefix}GradeTypes",
                TimeSpan.FromHours(24));
        }

        public CacheBlob BankDutyFilterSettings()
        {
            return new CacheBlob(
                $"{HealthRosterKeyPrefix}BankDutyFilterSettings",
                TimeSpan.MaxValue);
        }

        public CacheBlob UnitPreferenceFilterSettings()
        {
            return new CacheBlob(
                $"{HealthRosterKeyPrefix}UnitPreferenceFilterSettings",
                TimeSpan.MaxValue);
        }

        /// <summary>
        /// The key keeps only month, day and year, so every time on one day maps to the same key;
        /// for example 15 March 2024 gives "HRPRW03/15/2024" when the culture's date separator is a
        /// slash, since "/" in a custom format is replaced by that separator.
        /// </summary>
        public CacheBlob PersonalRosterForWeek(DateTime date)
        {
            return new CacheBlob(
                $"{HealthRosterKeyPrefix}PRW{date.ToString("MM/dd/yyyy")}",
                TimeSpan.FromMinutes(5));
        }

        public CacheBlob CloudStaffDutyAssignments(DateTime date)
        {
            return new CacheBlob(
                $"{HealthRosterKeyPrefix}CSD{date.ToString("MM/dd/yyyy")}",
                TimeSpan.FromHours(6));
        }

        /// <summary>
        /// Both dates go into the key, so 1 to 7 March and 1 to 8 March are cached separately.
        /// </summary>
        public CacheBlob PersonTempStaffAvailabilities(DateTime from, DateTime to)
        {
            return new CacheBlob(
                $"{HealthRosterKeyPrefix}TSA{from.ToString("MM/dd/yyyy")}-{to.ToString("MM/dd/yyyy")}",
                TimeSpan.FromHours(6));
        }

        public CacheBlob HealthRosterFeatureToggles()
        {
            return new CacheBlob(
                $"{HealthRosterKeyPrefix}FeatureToggless", 
                TimeSpan.FromHours(24));
        }

        public CacheBlob ExternalCalendarsEvents(DateTime from, DateTime to)
        {
            // Has no "HR" prefix, so clearing by that prefix leaves it in place. The key includes
            // both ends of the range, so a different range gets its own entry.
            return new CacheBlob($"ExternalCalendarsEvents{from.ToString("MM/dd/yyyy")}-{to.ToString("MM/dd/yyyy")}", TimeSpan.FromHours(3));
        }

        /// <summary>
        /// Its key also starts with "HRPRW", so a prefix delete of "HRPRW" removes these swap
        /// entries along with the weekly roster entries.
        /// </summary>
        public CacheBlob PersonalRosterForWeekSwaps(DateTime date)
        {
            return new CacheBlob(
                $"{HealthRosterKeyPrefix}PRWSwaps{date.ToString("MM/dd/yyyy")}",
                TimeSpan.FromMinutes(5));
        }

        /// <summary>
        /// Keyed by user id without the "HR" prefix and with no finite lifetime, so an "HR" prefix
        /// delete leaves it in place.
        /// </summary>
        public CacheBlob UserProfile(int userId)
        {
            return new CacheBlob(
                $"UPRF{userId}",
                TimeSpan.MaxValue);
        }

        /// <summary>
        /// Like UserProfile and SwapCandidateDutiesFilterSettings, this key lacks the "HR" prefix.
        /// </summary>
        public CacheBlob PayPeriodConfirmationHistoricalTabFilterSettings()
        {
            return new CacheBlob(
                $"PayPeriodConfirmationHistoricalTabFilterSettings",
                TimeSpan.FromHours(24));
        }

        public CacheBlob SwapCandidateDutiesFilterSettings()
        {
            return new CacheBlob(
                $"SwapCandidateDutiesFilterSettings",
                TimeSpan.MaxValue);
        }
    }
}
