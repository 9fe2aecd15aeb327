using System;

namespace Loop.App.ViewModels.RecordAvailability
{
    public static class AvailabilityDateExtensions
    {
        /// <summary>
        /// The end of a span that starts on date at start and ends at end: on the same day, or on
        /// the next day when end is earlier than start (a span over midnight).
        /// </summary>
        public static DateTime EndDateTime(this DateTime date, TimeSpan start, TimeSpan end)
        {
            return end < start ? date.Date.AddDays(1) + end : date.Date + end;
        }
    }
}
