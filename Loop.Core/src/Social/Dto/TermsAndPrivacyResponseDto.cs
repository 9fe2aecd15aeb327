/*
 * Terms and privacy identifiers returned with their combined display text.
 */
namespace Loop.Core.Social.Dto
{
    public class TermsAndPrivacyResponseDto
    {
        public int TermsId { get; set; }
        public int PrivacyId { get; set; }
        public string TermsAndPrivacyText { get; set; }
    }
}
