/*
 * Carries a pair of dates, ValidFrom and ValidTo, with no logic of its own.
 */
using System;

namespace Loop.Core.Roster.Models.PersonPayPeriodConfirmations
{
    public class PersonHistoricalPayPeriodConfirmationsDateRangeContract
    {
        public DateTime ValidFrom { get; set; }
        public DateTime ValidTo { get; set; }
    }
}
