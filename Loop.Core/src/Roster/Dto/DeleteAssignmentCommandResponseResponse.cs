using SQLite;
using Loop.Framework.Core;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>DeleteAssignmentCommandResponseResponse</summary>
    public class DeleteAssignmentCommandResponseResponse
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteAssignmentCommandResponseResponse"/> class.
        /// </summary>
        public DeleteAssignmentCommandResponseResponse()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteAssignmentCommandResponseResponse"/> class.
        /// </summary>
        public DeleteAssignmentCommandResponseResponse(CommandResponse responseObject = default(CommandResponse))
        {
            // An omitted argument leaves ResponseObject null, so readers must check it before use.
            ResponseObject = responseObject;
        }

        /// <summary>
        /// The wire key is "responseObject"; changing this string breaks reading responses that use
        /// that key.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "responseObject")]
        public CommandResponse ResponseObject { get; set; }
    }
}
