/*
 * Checks an email verification link by fetching its page and scanning the body for a failure
 * marker. It can also ask the social API to send the verification email again. Fetching goes
 * directly over HttpWebRequest, while resending goes through the command handler, which wraps the
 * API call in a CommandResult.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Microsoft.Extensions.Logging;

namespace Loop.Core.Social.EmailVerification
{
    public class EmailVerificationService : IEmailVerificationService
    {
        /// <summary>
        /// Any response body that contains this text counts as a failed verification.
        /// </summary>
        const string EmailVerificationFailedIdentifier1 = "Error";

        private readonly ISocialApiClient _socialApiClient;
        private readonly ICommandHandler _commandHandler;
        private readonly ILogger<EmailVerificationService> _logger;

        public EmailVerificationService(
            ISocialApiClient socialEngagementApiClient,
            ICommandHandler commandHandler,
            ILogger<EmailVerificationService> logger)
        {
            _socialApiClient = socialEngagementApiClient;
            _commandHandler = commandHandler;
            _logger = logger;
        }

        /// <summary>
        /// Returns false when the body contains the marker or when any exception is thrown, such as
        /// a bad URL, a network error or an error status. It returns true in every other case.
        /// </summary>
        public async Task<bool> VerifyEmailAsync(string url,
            CancellationToken? cancellationToken = null)
        {
            try
            {
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                // Lets the server send gzip- or deflate-compressed bodies, which are decompressed
                // before the text is read.
                httpWebRequest.AutomaticDecompression = DecompressionMethods.Deflate | DecompressionMethods.GZip;

                string response;

                using (var httpResponse = (HttpWebResponse)await httpWebRequest.GetResponseAsync())
                using (var stream = httpResponse.GetResponseStream())
                using (var reader = new StreamReader(stream))
                {
                    response = await reader.ReadToEndAsync();
                }

                if (response.Contains(EmailVerificationFailedIdentifier1))
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                // Only the exception message is logged, and the caller sees just false.
                _logger.LogCritical("Email verification exception: " + e.Message);
                return false;
            }

            return true;
        }

        public async Task<CommandResult<SendVerificationEmailResponse>>
            ResendVerificationEmailAsync(CancellationToken? cancellationToken = null)
        {
            // A null token is replaced with CancellationToken.None before the API client is
            // called.
            return await _commandHandler.HandleRemoteCommandAsync(
                    () => _socialApiClient.ResendVerificationEmail(cancellationToken ?? CancellationToken.None))
                .ConfigureAwait(false);
        }
    }
}
