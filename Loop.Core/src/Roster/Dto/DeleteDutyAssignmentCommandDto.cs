using SQLite;
using Loop.Framework.Core;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>DeleteDutyAssignmentCommandDto</summary>
    public class DeleteDutyAssignmentCommandDto
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteDutyAssignmentCommandDto"/> class.
        /// </summary>
        public DeleteDutyAssignmentCommandDto()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteDutyAssignmentCommandDto"/> class.
        /// </summary>
        public DeleteDutyAssignmentCommandDto(string dutyID = default(string))
        {
            // The id is kept as a string exactly as passed, with no format check; omitting it
            // leaves DutyID null.
            DutyID = dutyID;
        }

        /// <summary>
        /// The key keeps the capital "ID" casing, "dutyID", so it must match the receiving side
        /// exactly.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "dutyID")]
        public string DutyID { get; set; }
    }
}
