/*
 * A fragment of a suggestion reason, flagged when its text is a person's name.
 */
namespace Loop.Core.Social.Dto
{
    public class SuggestionReasonTextPartDto
    {
        public string Text { get; set; }
        public bool IsName { get; set; }
    }
}
