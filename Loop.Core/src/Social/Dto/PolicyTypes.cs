/*
 * Policy documents start at 1, so TermsAndConditions is 2.
 */
namespace Loop.Core.Social.Dto
{
    public enum PolicyTypes
    {
        PrivacyPolicy = 1,
        TermsAndConditions
    }
}
