/*
 * Wraps a list of SolveZoVacantShift items under "solveZoVacantShift". The list is null if the key
 * is missing and empty for an empty array.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto

{
    public class VacantShifts
    {
        public VacantShifts()
        {
        }

        public VacantShifts(IList<SolveZoVacantShift> solveZoVacantShift = default)
        {
            SolveZoVacantShift = solveZoVacantShift;
        }

        [JsonProperty(PropertyName = "solveZoVacantShift")]
        public IList<SolveZoVacantShift> SolveZoVacantShift { get; set; }
    }
}
