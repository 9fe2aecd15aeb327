/*
 * V1 wrapper using the same "restPeriodEntry" key as TeamRestPeriodsRestPeriods but a different
 * entry type, so the class chosen for deserializing picks the model.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto

{
    public class TeamRestPeriodsRestPeriodsV1
    {
        public TeamRestPeriodsRestPeriodsV1()
        {
        }

        public TeamRestPeriodsRestPeriodsV1(SolveZoRestPeriodInfoSolveZoRestPeriodInfoV1 restPeriodEntry = default)
        {
            RestPeriodEntry = restPeriodEntry;
        }

        [JsonProperty(PropertyName = "restPeriodEntry")]
        public SolveZoRestPeriodInfoSolveZoRestPeriodInfoV1 RestPeriodEntry { get; set; }
    }
}
