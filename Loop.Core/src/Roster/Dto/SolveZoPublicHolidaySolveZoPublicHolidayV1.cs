using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Same shape and JSON names as SolveZoPublicHoliday; the two types are separate, so converting
    /// between them means copying each field.
    /// </summary>
    public class SolveZoPublicHolidaySolveZoPublicHolidayV1
    {

        /// <summary>
        /// Initializes a new instance of the SolveZoPublicHolidaySolveZoPublicHolidayV1
        /// class.
        /// </summary>
        public SolveZoPublicHolidaySolveZoPublicHolidayV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SolveZoPublicHolidaySolveZoPublicHolidayV1
        /// class.
        /// </summary>
        public SolveZoPublicHolidaySolveZoPublicHolidayV1(string holidayName = default(string), string holidayDate = default(string))
        {
            HolidayName = holidayName;
            HolidayDate = holidayDate;
        }

        /// <summary>
        /// Property names must stay "holidayName" and "holidayDate", or those fields come back null
        /// instead of raising an error.
        /// </summary>
        [JsonProperty(PropertyName = "holidayName")]
        public string HolidayName { get; set; }

        [JsonProperty(PropertyName = "holidayDate")]
        public string HolidayDate { get; set; }

    }
}
