/*
 * Declares reading the latest terms and privacy text, the terms alone or the privacy policy alone
 * as strings, and accepting the conditions, with acceptance reported as a bool.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Social.TermsAndPrivacy
{
	public interface ITermsAndPrivacyPolicyService
	{
		Task<string> GetLatestTermsAndPrivacyAsync(CancellationToken? cancellationToken = null);
		Task<bool> AcceptTermsPrivacyConditionsAsync(CancellationToken? cancellationToken = null);
        Task<string> GetLatestTermsAndConditionsAsync(CancellationToken? cancellationToken = null);
        Task<string> GetLatestPrivacyPolicyAsync(CancellationToken? cancellationToken = null);
    }
}
