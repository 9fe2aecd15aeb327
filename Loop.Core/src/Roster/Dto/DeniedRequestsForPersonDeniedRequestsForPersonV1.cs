using SQLite;
using Loop.Framework.Core;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    /// <summary>DeniedRequestsForPersonDeniedRequestsForPersonV1</summary>
    public class DeniedRequestsForPersonDeniedRequestsForPersonV1
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeniedRequestsForPersonDeniedRequestsForPersonV1"/> class.
        /// </summary>
        public DeniedRequestsForPersonDeniedRequestsForPersonV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeniedRequestsForPersonDeniedRequestsForPersonV1"/> class.
        /// </summary>
        public DeniedRequestsForPersonDeniedRequestsForPersonV1(System.Collections.Generic.IList<SolveZoDutyRequestsODataSolveZoDutyRequestsODataV1> deniedDuties = default(System.Collections.Generic.IList<SolveZoDutyRequestsODataSolveZoDutyRequestsODataV1>))
        {
            // Stores the list reference as given, with no copy; an omitted argument leaves
            // DeniedDuties null rather than an empty list.
            DeniedDuties = deniedDuties;
        }

        /// <summary>
        /// This V1 shape names the list "deniedDuties", whereas the non-V1 shape uses
        /// "solveZoDutyRequestsOData", so the two cannot be swapped.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "deniedDuties")]
        public System.Collections.Generic.IList<SolveZoDutyRequestsODataSolveZoDutyRequestsODataV1> DeniedDuties { get; set; }
    }
}
