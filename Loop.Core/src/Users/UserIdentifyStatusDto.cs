/*
 * Flags returned by UserIdentificationService.Identify: whether identification succeeded, and
 * whether the user is blocked or deleted.
 */
namespace Loop.Core.Users
{
    public class UserIdentifyStatusDto
    {
        public bool Success { get; set; }
        public bool IsBlocked { get; set; }
        public bool IsDeleted { get; set; }
    }
}
