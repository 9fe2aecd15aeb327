/*
 * Wraps the list of per-unit postings under the key personPostingsPerUnit, forming the middle
 * layer between a unit group and its posting entries.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoPersonPostingsPerUnitODataPostingsPerUnit
    {
        [JsonProperty(PropertyName = "personPostingsPerUnit")]
        public IList<SolveZoPersonPostingsPerUnitOData> PersonPostingsPerUnit { get; set; }

        public SolveZoPersonPostingsPerUnitODataPostingsPerUnit()
        {
        }

        public SolveZoPersonPostingsPerUnitODataPostingsPerUnit(IList<SolveZoPersonPostingsPerUnitOData> personPostingsPerUnit = default(IList<SolveZoPersonPostingsPerUnitOData>))
        {
            // Keeps the caller's list reference, so later changes to that list are visible through
            // this property.
            this.PersonPostingsPerUnit = personPostingsPerUnit;
        }
    }
}
