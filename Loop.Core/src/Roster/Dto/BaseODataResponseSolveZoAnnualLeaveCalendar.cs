/*
 * Holds a SolveZoAnnualLeaveCalendar result beside its metadata, read and written through the
 * JsonProperty names below.
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class BaseODataResponseSolveZoAnnualLeaveCalendar
    {
        public BaseODataResponseSolveZoAnnualLeaveCalendar()
        {
        }


        public BaseODataResponseSolveZoAnnualLeaveCalendar(object metadata = null, SolveZoAnnualLeaveCalendar result = null)
        {
            Metadata = metadata;
            Result = result;
        }



        /// <summary>
        /// Untyped, so any JSON value is kept as it arrives, and callers must cast or inspect it
        /// themselves.
        /// </summary>
        [JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }


        [JsonProperty(PropertyName = "result")]
        public SolveZoAnnualLeaveCalendar Result { get; set; }
    }
}
