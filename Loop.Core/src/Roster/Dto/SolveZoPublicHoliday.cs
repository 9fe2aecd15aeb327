using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Model for one public holiday. HolidayDate is a string, so ordering or comparing holidays
    /// needs explicit parsing by the caller.
    /// </summary>
    public class SolveZoPublicHoliday
    {

        /// <summary>
        /// Initializes a new instance of the SolveZoPublicHoliday class.
        /// </summary>
        public SolveZoPublicHoliday()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SolveZoPublicHoliday class.
        /// </summary>
        public SolveZoPublicHoliday(string holidayName = default(string), string holidayDate = default(string))
        {
            HolidayName = holidayName;
            HolidayDate = holidayDate;
        }

        /// <summary>
        /// Name and date are independent; either may be null when absent in the reply.
        /// </summary>
        [JsonProperty(PropertyName = "holidayName")]
        public string HolidayName { get; set; }

        [JsonProperty(PropertyName = "holidayDate")]
        public string HolidayDate { get; set; }

    }
}
