/*
 * Names one survey recipient by user id and display name.
 */
namespace Loop.Core.Social.Premium.Dto.Surveys
{
    public class RecipientDto
    {
        public int UserId { get; set; }
        public string DisplayName { get; set; }
    }
}
