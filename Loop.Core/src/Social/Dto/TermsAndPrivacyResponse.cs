/*
 * Result of a terms and privacy request, holding only a success flag.
 */
namespace Loop.Core.Social.Dto
{
    public class TermsAndPrivacyResponse
    {
        public bool Success { get; set; }
    }
}
