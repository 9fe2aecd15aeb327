/*
 * Checks QueryHandler in three ways. Remote exceptions and a lack of internet become failed
 * results with localized messages. HandleAsync with a CacheBlob reads from or writes to the cache,
 * depending on the preferred source. KeyLocalization returns the key it is given, so the asserted
 * messages are the resource keys themselves. The nested Online, Connectivity and KeyLocalization
 * fakes are also reused by other test classes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Data.Cache;
using Loop.Core.Exceptions;
using Loop.Core.RequestHandlers;
using Xunit;

namespace Loop.Tests.CoreBase
{
    [Collection(nameof(TestDatabase))]
    public class QueryHandlerTests
    {
        /// <summary>
        /// Mutable per test; NoInternetFailsWithoutCallingTheServer switches it off.
        /// </summary>
        private readonly Connectivity _connectivity = new Connectivity { IsInternetAvailable = true };
        private readonly CacheService _cache = TestDatabase.CacheService();

        private QueryHandler Handler() => new QueryHandler(_connectivity, _cache, new KeyLocalization());

        [Fact]
        public async Task RemoteFailuresBecomeFailedResultsWithTheirMessage()
        {
            var handler = Handler();

            var serverError = await handler.HandleRemoteQueryAsync<Customer>(() => throw new RestApiException(HttpStatusCode.BadRequest, "Organisation code is unknown"));
            // With no server text, the message falls back to the RestApiUnknownErrorMessage key.
            var emptyError = await handler.HandleRemoteQueryAsync<Customer>(() => throw new RestApiException(HttpStatusCode.InternalServerError));
            // A non-REST exception is kept as it is in Exception, and the source is reported as
            // Unknown.
            var timeout = await handler.HandleRemoteQueryAsync<Customer>(() => throw new TimeoutException());

            Assert.False(serverError.IsSuccess);
            Assert.Equal("Organisation code is unknown", serverError.ErrorMessage);
            Assert.Equal("RestApiUnknownErrorMessage", emptyError.ErrorMessage);
            Assert.IsType<TimeoutException>(timeout.Exception);
            Assert.Equal(DataSource.Unknown, timeout.DataSource);
        }

        [Fact]
        public async Task NoInternetFailsWithoutCallingTheServer()
        {
            _connectivity.IsInternetAvailable = false;
            var called = false;

            var result = await Handler().HandleRemoteQueryAsync(() => { called = true; return Task.FromResult(1); });

            Assert.False(called);
            Assert.False(result.IsSuccess);
            Assert.Equal("NoInternetConnectionAvailableErrorMessage", result.ErrorMessage);
            Assert.IsType<NetworkUnavailableException>(result.Exception);
        }

        [Fact]
        public async Task LocalPreferenceReadsTheCacheAndRemoteResultsAreCached()
        {
            // A fresh key, so nothing is cached under it yet; entries live one hour.
            var blob = new CacheBlob(TestDatabase.NewKey(), TimeSpan.FromHours(1));
            var handler = Handler();
            var calls = 0;
            // Each call returns a list naming its call number, so the asserts show which call
            // produced a result.
            Func<Task<List<string>>> remote = () => Task.FromResult(new List<string> { $"call {++calls}" });

            // With Local preferred and nothing cached, the first call goes remote and its result
            // is stored.
            var first = await handler.HandleAsync(remote, blob, DataSource.Local);
            // The cache now holds call 1, so this is served locally without a remote call.
            var second = await handler.HandleAsync(remote, blob, DataSource.Local);
            // Without a preferred source the remote is called again (call 2) and the cache is
            // overwritten, as the last assert shows.
            var fresh = await handler.HandleAsync(remote, blob);

            Assert.Equal(DataSource.Remote, first.DataSource);
            Assert.Equal(DataSource.Local, second.DataSource);
            Assert.Equal("call 1", second.Data[0]);
            Assert.Equal("call 2", fresh.Data[0]);
            Assert.Equal("call 2", (await _cache.GetAsync<List<string>>(blob.Key))[0]);
        }

        internal class Online : Connectivity
        {
            public Online() => IsInternetAvailable = true;
        }

        /// <summary>
        /// Connectivity whose state is set by the test. The subscribe methods do nothing, so no
        /// change is ever raised.
        /// </summary>
        internal class Connectivity : IConnectivityService
        {
            public bool IsInternetAvailable { get; set; }
            public Action ConnectivityChangedAction { get; set; }
            public void SubscribeToConnectivityChanges() { }
            public void UnSubscribeToConnectivityChanges() { }
        }

        internal class KeyLocalization : ILocalizationService
        {
            public CultureInfo CultureInfo => CultureInfo.InvariantCulture;
            public CultureInfo CurrentCulture => CultureInfo.InvariantCulture;
            public void Initialize() { }
            public void SetCultureInfo(string name) { }
            public IEnumerable<CultureInfo> GetSupportedCultures() => new[] { CultureInfo.InvariantCulture };
            public string GetCultureDisplayName(string name) => name;
            public string Translate(string key) => key;
        }
    }
}
