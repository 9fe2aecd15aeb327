/*
 * Builds the acceptance request from the ids of the terms and privacy documents being accepted.
 */
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.TermsAndPrivacy
{
    public class AcceptTermsAndPrivacyRequestDtoFactory : IAcceptTermsAndPrivacyRequestDtoFactory
    {
        public AcceptTermsAndPrivacyRequestDto CreateItem(int termsId, int privacyId)
        {
            return new AcceptTermsAndPrivacyRequestDto
            {
                TermsId = termsId,
                PrivacyId = privacyId
            };
        }
    }
}
