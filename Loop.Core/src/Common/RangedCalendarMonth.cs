/*
 * Carries a start date, end date and target month as settable values.
 */
using System;

namespace Loop.Core.Common
{
    public class RangedCalendarMonth
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public DateTime TargetMonth { get; set; }
    }
}
