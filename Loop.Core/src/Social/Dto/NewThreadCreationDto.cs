/*
 * Result of creating a message thread, carrying the new thread's identifier.
 */
namespace Loop.Core.Social.Dto
{
    public class NewThreadCreationDto
    {
        public int ThreadId { get; set; }
    }
}
