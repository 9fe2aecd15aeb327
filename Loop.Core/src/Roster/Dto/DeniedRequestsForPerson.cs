using SQLite;
using Loop.Framework.Core;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    /// <summary>DeniedRequestsForPerson</summary>
    public class DeniedRequestsForPerson
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeniedRequestsForPerson"/> class.
        /// </summary>
        public DeniedRequestsForPerson()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeniedRequestsForPerson"/> class.
        /// </summary>
        public DeniedRequestsForPerson(System.Collections.Generic.IList<SolveZoDutyRequestsOData> solveZoDutyRequestsOData = default(System.Collections.Generic.IList<SolveZoDutyRequestsOData>))
        {
            // Stores the list reference as given, with no copy; an omitted argument leaves the
            // property null rather than an empty list.
            SolveZoDutyRequestsOData = solveZoDutyRequestsOData;
        }

        /// <summary>
        /// Unlike the V1 shape, which uses the key "deniedDuties", this shape carries its items
        /// under "solveZoDutyRequestsOData".
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "solveZoDutyRequestsOData")]
        public System.Collections.Generic.IList<SolveZoDutyRequestsOData> SolveZoDutyRequestsOData { get; set; }
    }
}
