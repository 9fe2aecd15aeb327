/*
 * Declares email verification. VerifyEmailAsync checks a verification URL and returns a bool, and
 * ResendVerificationEmailAsync resends the email and returns a command result.
 */
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Social.EmailVerification
{
    public interface IEmailVerificationService
    {
        Task<bool> VerifyEmailAsync(string url, CancellationToken? cancellationToken = null);

        Task<CommandResult<SendVerificationEmailResponse>> ResendVerificationEmailAsync(CancellationToken? cancellationToken = null);
    }
}
