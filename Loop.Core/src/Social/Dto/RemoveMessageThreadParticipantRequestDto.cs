/*
 * Identifies the thread and the user to remove from its participants.
 */
namespace Loop.Core.Social.Dto
{
    public class RemoveMessageThreadParticipantRequestDto
    {
        public int ThreadId { get; set; }
        public int UserId { get; set; }
    }
}
