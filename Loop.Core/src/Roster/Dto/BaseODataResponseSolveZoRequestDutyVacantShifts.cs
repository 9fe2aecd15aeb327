/*
 * Holds a SolveZoRequestDutyVacantShifts result and untyped metadata, named in JSON by the
 * attributes below.
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class BaseODataResponseSolveZoRequestDutyVacantShifts
    {
        public BaseODataResponseSolveZoRequestDutyVacantShifts()
        {
        }


        /// <summary>
        /// Stores the given references as they are, and nothing is checked for null.
        /// </summary>
        public BaseODataResponseSolveZoRequestDutyVacantShifts(object metadata = null, SolveZoRequestDutyVacantShifts result = null)
        {
            Metadata = metadata;
            Result = result;
        }



        [JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }


        [JsonProperty(PropertyName = "result")]
        public SolveZoRequestDutyVacantShifts Result { get; set; }
    }
}
