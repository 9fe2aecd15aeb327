/*
 * Exercises email verification and account linking against the shared AuthHost. Identifies and
 * Social.On queue responses that are handed out in order, one per request. Each test opens a view
 * model, drives its commands or async methods, and checks the routes opened and the request bodies
 * the server received.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Loop.App.Utilities;
using Loop.App.ViewModels.AccountAssociation;
using Loop.App.ViewModels.Authentication;
using Loop.Core.Customers;
using Loop.Framework.Core.Navigation;
using Loop.Tests.CoreBase;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Loop.Tests.Auth
{
    /// <summary>
    /// Verifying a new account's email, and linking the account to an organisation's.
    /// </summary>
    [Collection(nameof(TestDatabase))]
    public class RegistrationTests
    {
        private readonly AuthHost _host = new AuthHost();

        [Fact]
        public async Task RefreshingFindsTheVerifiedEmailAndOpensTheSuccess()
        {
            // The first identification reports an unverified email and the second a verified one.
            // So the direct check opens nothing, and only the refresh, the second call, reaches
            // the success page.
            _host.Identifies(false).Identifies(true);
            var verification = _host.Open<EmailVerificationViewModel>();

            await verification.CheckIfEmailVerifiedAsync();
            Assert.Empty(_host.Navigation.Opened);

            await _host.OpensAsync(verification.RefreshCommand);
            Assert.Equal("EmailVerificationSuccessPage", _host.Navigation.Opened.Single().Route);
            // The refresh flag must be reset by the time the command finishes.
            Assert.False(verification.IsRefreshing);
        }

        [Fact]
        public async Task TheLinkFromTheEmailVerifiesItOrTellsItFailed()
        {
            _host.Identifies(true);
            var verification = _host.Open<EmailVerificationViewModel>();

            // Both links use the API server's address. The one with the verify-email path and a
            // ticket leads to the success page; the other path leads to the failed page.
            await verification.VerifyEmailAsync(new System.Uri($"{AuthHost.ApiServerAddress}/verify-email?ticket=sample"));
            await verification.VerifyEmailAsync(new System.Uri($"{AuthHost.ApiServerAddress}/expired-link"));

            Assert.Equal(new[] { "EmailVerificationSuccessPage", "EmailVerificationFailedPage" }, _host.Navigation.Opened.Select(x => x.Route));
            // After both links the user is still recorded as verified, so the failed link does not
            // undo the first one.
            Assert.True(_host.User.IsAccountVerified);
        }

        [Fact]
        public async Task ResendingTheEmailSaysItWasSentOrShowsWhyNot()
        {
            // Two responses for the same endpoint are used in order: the first resend succeeds and
            // the second is refused with one error.
            _host.Social.On(HttpMethod.Post, "RegistrationVerifications/VerificationEmails", "{\"IsSuccess\":true}")
                .On(HttpMethod.Post, "RegistrationVerifications/VerificationEmails", "{\"IsSuccess\":false,\"Errors\":[\"Too many emails\"]}");
            var resend = _host.Open<EmailVerificationResendViewModel>();

            await _host.OpensAsync(resend.ResendEmailCommand);
            await _host.OpensAsync(resend.ResendEmailCommand);

            Assert.Equal(new[] { "EmailVerificationSentPopupPage", "ErrorPopupPage" }, _host.Navigation.Opened.Select(x => x.Route));
            // The refusal's Errors array reaches the error popup as the Messages list, one string
            // per error.
            Assert.Equal("Too many emails", Assert.Single(_host.Navigation.Opened[1].Parameters.GetValue<System.Collections.Generic.IEnumerable<string>>(NavigationParameterKeys.Messages)));
        }

        [Fact]
        public async Task LinkingNeedsBothCredentialsShowsARefusalAndOpensTheSuccess()
        {
            // The first link attempt is refused and the second accepted. The case with an empty
            // field must use neither response.
            _host.Social.On(HttpMethod.Post, "LinkAccounts", "{\"IsValid\":false,\"Errors\":[\"Wrong user name or password\"]}")
                .On(HttpMethod.Post, "LinkAccounts", "{\"IsValid\":true,\"Errors\":[]}");
            var associate = _host.Open<AssociateAccountsViewModel>(new NavigationParameters
            {
                { NavigationParameterKeys.Customer, new Customer { Code = "HCC", Name = "Hillside Community Care" } }
            });
            Assert.Equal("Hillside Community Care", associate.OrganizationName);

            associate.Email = "sam.taylor";
            // With only the email filled in, the command fails its own validation and returns
            // before any request, and the message key asks for both fields.
            associate.AssociateAccountsCommand.Execute(null);
            Assert.False(associate.IsValid);
            Assert.Equal("EnterUserNameAndPassword", associate.ValidationMessage);
            Assert.Empty(_host.Social.Requests);

            associate.Password = "wrong";
            // The command carries on in the background, so the wait ends only once a request has
            // been sent and IsBusy has dropped, before the refusal is read.
            await AuthHost.RunAsync(associate.AssociateAccountsCommand, () => _host.Social.Requests.Any() && !associate.IsBusy);
            Assert.Equal("Wrong user name or password", associate.ValidationMessage);

            associate.Password = "secret";
            await _host.OpensAsync(associate.AssociateAccountsCommand);
            Assert.Equal("AssociateAccountsSuccessPage", _host.Navigation.Opened.Single().Route);
            // The last request body carries the organisation code from the opening parameters, and
            // the email field as the account user name.
            var sent = JObject.Parse(_host.Social.Requests.Last().Body);
            Assert.Equal("HCC", (string)sent["CustomerCode"]);
            Assert.Equal("sam.taylor", (string)sent["AccountUsername"]);
        }
    }
}
