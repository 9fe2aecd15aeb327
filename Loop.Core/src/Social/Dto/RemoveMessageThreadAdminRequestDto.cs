/*
 * Identifies the thread and the user for an admin removal request.
 */
namespace Loop.Core.Social.Dto
{
    public class RemoveMessageThreadAdminRequestDto
    {
        public int ThreadId { get; set; }
        public int UserId { get; set; }
    }
}
