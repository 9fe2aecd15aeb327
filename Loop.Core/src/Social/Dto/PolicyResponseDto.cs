/*
 * Policy text returned with its identifier.
 */
namespace Loop.Core.Social.Dto
{
    public class PolicyResponseDto
    {
        public int Id { get; set; }
        public string Text { get; set; }
    }
}
