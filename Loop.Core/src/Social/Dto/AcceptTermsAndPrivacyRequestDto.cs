/*
 * Pairs a terms id with a privacy id in one request object.
 */
namespace Loop.Core.Social.Dto
{
    public class AcceptTermsAndPrivacyRequestDto
    {
        public int TermsId { get; set; }

        public int PrivacyId { get; set; }
    }
}
