/*
 * Request to create a message thread with a title and the user IDs to include.
 */
using System.Collections.Generic;

namespace Loop.Core.Social.Dto
{
    public class NewThreadCreationRequestDto
    {
        public string Title { get; set; }
        public IEnumerable<int> UserIds { get; set; }
    }
}
