/*
 * Declares building an acceptance request from a terms id and a privacy id.
 */
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.TermsAndPrivacy
{
	public interface IAcceptTermsAndPrivacyRequestDtoFactory
	{
		AcceptTermsAndPrivacyRequestDto CreateItem(int termsId, int privacyId);
	}
}
