/*
 * Checks UserIdentificationService.Identify against a StubHttpHandler that gives one status and
 * body to every request. On success the service is expected to fill UserContext, which is held in
 * in-memory settings and secure storage. It is also expected to store the user's customers in
 * CustomerStorage on the shared test cache. On a 403 it reports the user as blocked.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Loop.Core.Customers;
using Loop.Core.Http.Clients.Social;
using Loop.Core.RequestHandlers;
using Loop.Core.Users;
using Xunit;

namespace Loop.Tests.CoreBase
{
    [Collection(nameof(TestDatabase))]
    public class UserIdentificationTests
    {
        private readonly Loop.Tests.App.MemorySettings _settings = new Loop.Tests.App.MemorySettings();
        private readonly CustomerStorage _customers = new CustomerStorage(TestDatabase.CacheService());

        /// <summary>
        /// Each call builds a new UserContext over the same _settings and _customers.
        /// </summary>
        private (UserIdentificationService Service, UserContext Context) Service(HttpStatusCode status, string body)
        {
            var http = new StubHttpHandler(_ => new HttpResponseMessage(status) { Content = new StringContent(body) });
            var social = new SocialApiClient(new HttpClient(http) { BaseAddress = new Uri("http://127.0.0.1/social/") });
            var context = new UserContext(_settings, new MemorySecureStorage(), _customers);
            var queryHandler = new QueryHandler(new QueryHandlerTests.Online(), TestDatabase.CacheService(), new QueryHandlerTests.KeyLocalization());
            return (new UserIdentificationService(context, social, queryHandler), context);
        }

        [Fact]
        public async Task TheServersIdentificationIsStoredWithTheUsersOrganisations()
        {
            // The customer cache is shared across tests, so it is emptied first.
            await _customers.ClearAsync();
            var (service, context) = Service(HttpStatusCode.OK,
                "{\"UserId\":1001,\"DisplayName\":\"Sam Taylor\",\"AccessAllowed\":true,\"PrimaryCustomerCode\":\"RHT\"," +
                "\"UserCustomerDetails\":[{\"CustomerId\":1,\"CustomerCode\":\"RHT\",\"CustomerName\":\"Riverside\"}]}");

            var status = await service.Identify();

            Assert.True(status.Success);
            Assert.False(status.IsBlocked);
            Assert.Equal(1001, context.Id);
            Assert.Equal("Sam Taylor", context.DisplayName);
            // With one entry in UserCustomerDetails, IsSingleTrust is expected to be true.
            Assert.True(context.IsSingleTrust);
            // Stored customers take their Name from CustomerName.
            Assert.Equal("Riverside", Assert.Single(await _customers.GetCustomersAsync()).Name);
        }

        [Fact]
        public async Task ABlockedUserIsReportedAndNothingIsStored()
        {
            var (service, context) = Service(HttpStatusCode.Forbidden, "User is blocked");

            var status = await service.Identify();

            Assert.False(status.Success);
            Assert.True(status.IsBlocked);
            // Id still reads -1, as nothing from the refused call was stored.
            Assert.Equal(-1, context.Id);
        }
    }
}
