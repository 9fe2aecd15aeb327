/*
 * Fetches the latest terms and privacy texts in the current UI language and records the user's
 * acceptance. Reads go through the public API client via the query handler. Acceptance goes
 * through the other social API client via the command handler. Each method looks up the two-letter
 * language code itself, so a culture change between calls is picked up.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Utilities;

namespace Loop.Core.Social.TermsAndPrivacy
{
    public class TermsAndPrivacyPolicyService : ITermsAndPrivacyPolicyService
    {
        private readonly ISocialApiClient _socialApiClient;
        private readonly ISocialPublicApiClient _socialPublicApiClient;
        private readonly ILocalizationService _localizationService;
        private readonly IAcceptTermsAndPrivacyRequestDtoFactory _acceptTermsAndPrivacyRequestDtoFactory;
        private readonly IQueryHandler _queryHandler;
        private readonly ICommandHandler _commandHandler;

        public TermsAndPrivacyPolicyService(ISocialApiClient termsAndPrivacyClient,
            ISocialPublicApiClient socialPublicApiClient, ILocalizationService localizationService,
            IAcceptTermsAndPrivacyRequestDtoFactory acceptTermsAndPrivacyRequestDtoFactory,
            IQueryHandler queryHandler, ICommandHandler commandHandler)
        {
            _socialApiClient = termsAndPrivacyClient;
            _socialPublicApiClient = socialPublicApiClient;
            _localizationService = localizationService;
            _acceptTermsAndPrivacyRequestDtoFactory = acceptTermsAndPrivacyRequestDtoFactory;
            _queryHandler = queryHandler;
            _commandHandler = commandHandler;
        }

        public async Task<string?> GetLatestTermsAndPrivacyAsync(CancellationToken? cancellationToken = null)
        {
            // A null CultureInfo yields a null culture, which is passed to the client as is; a
            // culture such as en-US sends "en".
            string? culture = _localizationService.CultureInfo?.TwoLetterISOLanguageName;

            var result = await _queryHandler.HandleRemoteQueryAsync(() => _socialPublicApiClient
                    .GetLatestTermsAndPrivacy(culture, cancellationToken))
                .ConfigureAwait(false);
            // On a failed query Data is null, so ReplaceNewLines receives null; the parentheses
            // apply it to the possibly null text rather than short-circuiting past it.
            return (result.Data?.TermsAndPrivacyText).ReplaceNewLines();
        }

        public async Task<string?> GetLatestTermsAndConditionsAsync(CancellationToken? cancellationToken = null)
        {
            string? culture = _localizationService.CultureInfo?.TwoLetterISOLanguageName;

            var result = await _queryHandler.HandleRemoteQueryAsync(() => _socialPublicApiClient
                    .GetLatestTermsAndConditions(culture, cancellationToken))
                .ConfigureAwait(false);
            // Same flow as the combined text, but it reads the Text field of the
            // terms-and-conditions response.
            return (result.Data?.Text).ReplaceNewLines();
        }

        public async Task<string?> GetLatestPrivacyPolicyAsync(CancellationToken? cancellationToken = null)
        {
            string? culture = _localizationService.CultureInfo?.TwoLetterISOLanguageName;

            var result = await _queryHandler.HandleRemoteQueryAsync(() => _socialPublicApiClient
                    .GetLatestPrivacyPolicy(culture, cancellationToken))
                .ConfigureAwait(false);
            return (result.Data?.Text).ReplaceNewLines();
        }

        /// <summary>
        /// Fetches the latest combined document again to learn which terms and privacy ids to
        /// accept, so acceptance always targets the current versions. It returns false if either
        /// the fetch or the accept call fails.
        /// </summary>
        public async Task<bool> AcceptTermsPrivacyConditionsAsync(CancellationToken? cancellationToken = null)
        {
            string? culture = _localizationService.CultureInfo?.TwoLetterISOLanguageName;

            var termsAndPrivacyResult = await _queryHandler.HandleRemoteQueryAsync(() => _socialPublicApiClient
                    .GetLatestTermsAndPrivacy(culture, cancellationToken))
                .ConfigureAwait(false);
            if (!termsAndPrivacyResult.IsSuccess)
            {
                return false;
            }

            // A successful response with no data, or with missing ids, sends 0 for that id rather
            // than failing.
            AcceptTermsAndPrivacyRequestDto acceptTermsPrivacy =
                _acceptTermsAndPrivacyRequestDtoFactory.CreateItem(termsAndPrivacyResult.Data?.TermsId ?? 0,
                    termsAndPrivacyResult.Data?.PrivacyId ?? 0);

            var result = await _commandHandler
                .HandleRemoteCommandAsync(() => _socialApiClient.AcceptTermsAndPrivacy(acceptTermsPrivacy, cancellationToken))
                .ConfigureAwait(false);
            // Only the command's success flag is returned; any error detail in the result is
            // dropped.
            return result.IsSuccess;
        }
    }
}
