/*
 * Two shapes of a public holiday list: the unversioned class reads its array under
 * solveZoPublicHoliday, and the V1 class reads V1 entries under holidays.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Unversioned holiday list keyed "solveZoPublicHoliday".
    /// </summary>
    public class PublicHolidays
    {
        public PublicHolidays() { }
        public PublicHolidays(IList<SolveZoPublicHoliday> solveZoPublicHoliday = null)
        {
            this.SolveZoPublicHoliday = solveZoPublicHoliday;
        }
        [JsonProperty(PropertyName = "solveZoPublicHoliday")]
        public IList<SolveZoPublicHoliday> SolveZoPublicHoliday { get; set; }
    }

    public class PublicHolidaysPublicHolidaysV1
    {
        public PublicHolidaysPublicHolidaysV1() { }
        public PublicHolidaysPublicHolidaysV1(IList<SolveZoPublicHolidaySolveZoPublicHolidayV1> holidays = null)
        {
            this.Holidays = holidays;
        }
        /// <summary>
        /// A payload that uses only the old key leaves Holidays null rather than empty.
        /// </summary>
        [JsonProperty(PropertyName = "holidays")]
        public IList<SolveZoPublicHolidaySolveZoPublicHolidayV1> Holidays { get; set; }
    }
}
