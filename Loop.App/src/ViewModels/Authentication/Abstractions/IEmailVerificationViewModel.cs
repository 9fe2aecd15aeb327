/*
 * Declares email verification from a Uri, plus a separate asynchronous check of whether the email
 * is verified.
 */
using System;
using System.Threading.Tasks;

namespace Loop.App.ViewModels.Authentication.Abstractions
{
    public interface IEmailVerificationViewModel
    {
        Task VerifyEmailAsync(Uri uri);
        Task CheckIfEmailVerifiedAsync();
    }
}
