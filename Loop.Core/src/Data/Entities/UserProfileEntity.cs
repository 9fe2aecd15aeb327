/*
 * Stores a user id and email address as one table row.
 */
namespace Loop.Core.Data.Entities
{
    public class UserProfileEntity : EntityBase
    {
        public int UserId { get; set; }
        public string Email { get; set; }
    }
}
