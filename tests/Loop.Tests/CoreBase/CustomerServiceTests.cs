/*
 * Checks CustomerService's selection, update and unconnected-customer logic against
 * CustomerStorage on the process-wide test cache. The remote side is a StubHttpHandler under
 * SocialApiClient that answers every request with the same JSON array. Because the cache is shared
 * across tests, each test clears storage before seeding it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Loop.Core.Customers;
using Loop.Core.Http.Clients.Social;
using Loop.Core.RequestHandlers;
using Xunit;

namespace Loop.Tests.CoreBase
{
    [Collection(nameof(TestDatabase))]
    public class CustomerServiceTests
    {
        private readonly CustomerStorage _storage = new CustomerStorage(TestDatabase.CacheService());

        /// <summary>
        /// customersJson is what the server returns for every call; the default is an empty list.
        /// </summary>
        private CustomerService Service(string customersJson = "[]")
        {
            var http = new StubHttpHandler(_ => new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(customersJson) });
            var social = new SocialApiClient(new HttpClient(http) { BaseAddress = new System.Uri("http://127.0.0.1/social/") });
            var queryHandler = new QueryHandler(new QueryHandlerTests.Online(), TestDatabase.CacheService(), new QueryHandlerTests.KeyLocalization());
            return new CustomerService(queryHandler, social, _storage, null);
        }

        [Fact]
        public async Task WithoutASelectionTheFirstStoredOrganisationIsSelectedAndKept()
        {
            await _storage.ClearAsync();
            await _storage.SaveCustomersAsync(new[] { new Customer { Code = "RHT" }, new Customer { Code = "NTH" } });
            var service = Service();

            // Nothing is selected yet, so the first stored customer, RHT, is returned.
            Assert.Equal("RHT", (await service.GetSelectedCustomerAsync()).Code);
            Assert.Equal("NTH", (await service.SelectCustomerAsync("NTH")).Code);
            // An unknown code yields null and, as the next line checks through CustomerContext,
            // leaves NTH selected.
            Assert.Null(await service.SelectCustomerAsync("UNKNOWN"));
            Assert.Equal("NTH", (await new CustomerContext(_storage).GetSelectedCustomerCodes()).Single());
        }

        [Fact]
        public async Task UpdatingAStoredOrganisationSelectsItAndKeepsTheList()
        {
            await _storage.ClearAsync();
            await _storage.SaveCustomersAsync(new[] { new Customer { Code = "RHT", Name = "Old" }, new Customer { Code = "NTH" } });

            // RHT is updated in place: the list keeps its order, and the updated customer also
            // becomes the selection.
            await Service().UpdateAndSelectCustomerAsync(new Customer { Code = "RHT", Name = "Riverside", IsCloudStaffEligible = true });

            var stored = (await _storage.GetCustomersAsync()).ToList();
            Assert.Equal(new[] { "RHT", "NTH" }, stored.Select(x => x.Code));
            Assert.Equal("Riverside", stored[0].Name);
            // AppFeatures was not set on the input, yet the stored customer has one after the
            // update.
            Assert.NotNull(stored[0].AppFeatures);
            Assert.True((await _storage.GetSelectedCustomerAsync()).IsCloudStaffEligible);
        }

        [Fact]
        public async Task UnconnectedOrganisationsAreTheServersNotYetStored()
        {
            await _storage.ClearAsync();
            await _storage.SaveCustomersAsync(new[] { new Customer { Code = "RHT" } });

            // The server lists RHT and CWH. RHT is already stored, so only CWH counts as
            // unconnected.
            var unconnected = await Service("[{\"Code\":\"RHT\"},{\"Code\":\"CWH\",\"Name\":\"City West\"}]").GetUnConnectedCustomersAsync();

            Assert.Equal("CWH", Assert.Single(unconnected).Code);
        }
    }
}
