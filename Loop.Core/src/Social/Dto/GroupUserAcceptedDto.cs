using Loop.Core.Utility;

namespace Loop.Core.Social.Dto
{
    /// <summary>
    /// Result of accepting a user into a group.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class GroupUserAcceptedDto
    {
        /// <summary>
        /// Was this successful
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// Is the newly accepted user an admin
        /// </summary>
        public bool IsAdmin { get; set; }
    }
}
