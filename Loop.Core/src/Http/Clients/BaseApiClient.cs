/*
 * Wraps an injected HttpClient with GET, POST, PUT and DELETE helpers. Each helper builds a path
 * with a URL-encoded query string, serializes any body to JSON, and sends through one shared path.
 * Every helper ends in ProcessRequest, which sends via SemaphoreHttpCall and reads the response
 * stream. A non-success status throws RestApiException carrying the status code and body text;
 * otherwise the JSON is deserialized, or a 204 No Content is mapped to a fixed value. A static
 * flag and a one-slot semaphore, shared by all instances, make requests to a base address
 * containing "rosteringapi" take turns until one of them succeeds; later calls are sent without
 * waiting.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Exceptions;
using Loop.Core.Utilities;
using Newtonsoft.Json;

namespace Loop.Core.Http.Clients
{
    /// <summary>
    /// Subclasses supply a configured HttpClient; relative paths given to the helpers resolve
    /// against its BaseAddress.
    /// </summary>
    public abstract class BaseApiClient : IBaseApiClient
    {
        /// <summary>
        /// Substring looked for in the client's base address; a match puts that client's calls
        /// through first-call serialization.
        /// </summary>
        private const string rosteringApiString = "rosteringapi";

        /// <summary>
        /// Static, so one value serves every subclass and instance in the process; once any
        /// rostering call succeeds it stays false, and later rostering calls skip the semaphore.
        /// </summary>
        private static bool isFirstCall = true;

        /// <summary>
        /// Initial and maximum count of 1, so only one first-call rostering request is in flight at
        /// a time and the others wait their turn.
        /// </summary>
        private static readonly SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);

        protected readonly HttpClient HttpClient;

        protected BaseApiClient(HttpClient httpClient)
        {
            HttpClient = httpClient;
        }

        /// <summary>
        /// Sends a request whose body is not needed; on success the response is disposed unread, on
        /// failure its body text goes into the exception.
        /// </summary>
        protected async Task ProcessRequest(HttpRequestMessage httpRequestMessage, CancellationToken? cancellationToken = default)
        {
            // Only checked when a token is supplied; null means no cancellation is possible here.
            cancellationToken?.ThrowIfCancellationRequested();

            using (var response = await SemaphoreHttpCall(httpRequestMessage, cancellationToken))
            {
                using (var stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        var errorResponseContent = await stream.StreamToStringAsync().ConfigureAwait(false);
                        throw new RestApiException(response.StatusCode, errorResponseContent);
                    }
                }
            }
        }

        /// <summary>
        /// A non-success status throws RestApiException; 204 returns true when TReturn is bool and
        /// default(TReturn) otherwise (null for a class, 0 for int); any other success deserializes
        /// the JSON body, using the converter if one is given.
        /// </summary>
        public async Task<TReturn> ProcessRequest<TReturn>(
            HttpRequestMessage httpRequestMessage,
            CancellationToken? cancellationToken = default,
            JsonConverter converter = null)
        {
            cancellationToken?.ThrowIfCancellationRequested();

            using (var response = await SemaphoreHttpCall(httpRequestMessage, cancellationToken))
            {
                using (var stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        var errorResponseContent = await stream.StreamToStringAsync().ConfigureAwait(false);
                        throw new RestApiException(response.StatusCode, errorResponseContent);
                    }

                    // Example: a DELETE answered with 204 gives true through DeleteAsync<bool> but
                    // null through DeleteAsync<SomeDto>; the cast through object is what lets a
                    // generic method return the bool.
                    return response.StatusCode == HttpStatusCode.NoContent ?
                               typeof(TReturn) == typeof(bool) ?
                                   (TReturn)(object)true :
                                   default(TReturn) :
                               stream.DeserializeJsonFromStream<TReturn>(converter);
                }
            }
        }

        public async Task<T> GetAsync<T>(string path,
                                         CancellationToken? cancellationToken = default,
                                         IDictionary<string, string> queryStringParameters = null,
                                         JsonConverter converter = null)
        {
            // Example: path "users" with {"q": "a b"} becomes "users?q=a+b", since
            // WebUtility.UrlEncode turns spaces into "+".
            var requestQueryString = path + BuildQueryString(queryStringParameters);
            using (var request = new HttpRequestMessage(HttpMethod.Get, requestQueryString))
            {
                return await ProcessRequest<T>(request, cancellationToken, converter).ConfigureAwait(false);
            }
        }

        public async Task GetAsync(string path,
                                   CancellationToken? cancellationToken = default,
                                   IDictionary<string, string> queryStringParameters = null)
        {
            var requestQueryString = path + BuildQueryString(queryStringParameters);
            using (var request = new HttpRequestMessage(HttpMethod.Get, requestQueryString))
            {
                await ProcessRequest(request, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// The body is serialized as JSON; null data sends the request with no content.
        /// </summary>
        public async Task PostAsync<T>(string path,
                            T data,
                            CancellationToken? cancellationToken = default,
                            IDictionary<string, string> queryStringParameters = null)
        {
            await SendAsync(HttpMethod.Post, path, data, cancellationToken, queryStringParameters).ConfigureAwait(false);
        }

        public async Task<TReturn> PostAsync<T, TReturn>(string path,
                        T data,
                        CancellationToken? cancellationToken = default,
                        IDictionary<string, string> queryStringParameters = null,
                        JsonConverter converter = null)
        {
            return await SendAsync<T, TReturn>(HttpMethod.Post, path, data, cancellationToken, queryStringParameters, converter).ConfigureAwait(false);
        }

        public async Task PutAsync<T>(string path,
                                      T data,
                                      CancellationToken? cancellationToken = default,
                                      IDictionary<string, string> queryStringParameters = null)
        {
            await SendAsync(HttpMethod.Put, path, data, cancellationToken, queryStringParameters).ConfigureAwait(false);
        }
        public async Task<TReturn> PutAsync<T, TReturn>(string path,
                        T data,
                        CancellationToken? cancellationToken = default,
                        IDictionary<string, string> queryStringParameters = null,
                        JsonConverter converter = null)
        {
            return await SendAsync<T, TReturn>(HttpMethod.Put, path, data, cancellationToken, queryStringParameters, converter).ConfigureAwait(false);
        }

        public async Task DeleteAsync(string path,
                                      CancellationToken? cancellationToken = default,
                                      IDictionary<string, string> queryStringParameters = null)
        {
            var requestQueryString = path + BuildQueryString(queryStringParameters);
            using (var request = new HttpRequestMessage(HttpMethod.Delete, requestQueryString))
            {
                await ProcessRequest(request, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<T> DeleteAsync<T>(string path,
                                             CancellationToken? cancellationToken = default,
                                             IDictionary<string, string> queryStringParameters = null,
                                             JsonConverter converter = null)
        {
            var requestQueryString = path + BuildQueryString(queryStringParameters);
            using (var request = new HttpRequestMessage(HttpMethod.Delete, requestQueryString))
            {
                return await ProcessRequest<T>(request, cancellationToken, converter).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Shared by the POST and PUT overloads that expect a typed result; the request message is
        /// disposed once the response has been processed.
        /// </summary>
        private async Task<TReturn> SendAsync<T, TReturn>(HttpMethod method,
                                                          string path,
                                                          T data,
                                                          CancellationToken? cancellationToken = default,
                                                          IDictionary<string, string> queryStringParameters = null,
                                                          JsonConverter converter = null)
        {
            var requestQueryString = path + BuildQueryString(queryStringParameters);
            using (var request = new HttpRequestMessage(method, requestQueryString))
            {
                // Null data leaves Content unset, so the request goes out with an empty body; for
                // a value-type T this test is always true.
                if (data != null)
                {
                    request.Content = BuildStringContent(data);
                }

                return await ProcessRequest<TReturn>(request, cancellationToken, converter).ConfigureAwait(false);
            }
        }

        private async Task SendAsync<T>(HttpMethod method,
                                        string path,
                                        T data,
                                        CancellationToken? cancellationToken = default,
                                        IDictionary<string, string> queryStringParameters = null)
        {
            var requestQueryString = path + BuildQueryString(queryStringParameters);
            using (var request = new HttpRequestMessage(method, requestQueryString))
            {
                if (data != null)
                {
                    request.Content = BuildStringContent(data);
                }

                await ProcessRequest(request, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Returns "" for a null or empty dictionary, leaving the path unchanged; otherwise "?"
        /// followed by key=value pairs in the dictionary's enumeration order, with both sides
        /// URL-encoded.
        /// </summary>
        private static string BuildQueryString(IDictionary<string, string> queryStringParameters)
        {
            if (queryStringParameters == null || queryStringParameters.Count == 0)
            {
                return string.Empty;
            }

            var result = new StringBuilder("?");

            foreach (var pair in queryStringParameters)
            {
                // Length above 1 means a pair already follows the "?", so "&" goes between pairs
                // but never before the first: {a:1, b:2} gives "?a=1&b=2".
                if (result.Length > 1)
                {
                    result.Append("&");
                }

                result.Append(WebUtility.UrlEncode(pair.Key));
                result.Append("=");
                result.Append(WebUtility.UrlEncode(pair.Value));
            }

            return result.ToString();
        }

        private async Task<HttpResponseMessage> SemaphoreHttpCall(HttpRequestMessage httpRequestMessage, CancellationToken? cancellationToken = default)
        {
            HttpResponseMessage response;
            // The flag is read before waiting, so several callers can see true together; they then
            // pass the semaphore one at a time, and any already queued still pass through it after
            // a success clears the flag.
            if (isFirstCall && IsCallingRosteringApi(HttpClient.BaseAddress.AbsoluteUri))
            {
                await semaphore.WaitAsync();
                try
                {
                    response = await SendAsync(httpRequestMessage, cancellationToken);
                    // Only a success status clears the flag; a failing status or a thrown
                    // exception leaves it set, so the next rostering call is serialized again.
                    if (response.IsSuccessStatusCode)
                    {
                        isFirstCall = false;
                    }
                }
                finally
                {
                    // Released in finally so that an exception or cancellation during the send
                    // cannot leave the slot held and block every later first call.
                    semaphore.Release();
                }
            }
            else
            {
                response = await SendAsync(httpRequestMessage, cancellationToken);
            }

            return response;
        }

        /// <summary>
        /// ResponseHeadersRead completes once headers arrive and the body is streamed afterwards by
        /// ProcessRequest, so the response must stay undisposed until that stream is read; a null
        /// token becomes CancellationToken.None.
        /// </summary>
        private async Task<HttpResponseMessage> SendAsync(HttpRequestMessage httpRequestMessage, CancellationToken? cancellationToken = default)
        {
            return await HttpClient.SendAsync(httpRequestMessage, HttpCompletionOption.ResponseHeadersRead, cancellationToken ?? CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Serializes with Json.NET's default settings; encoding falls back to UTF-8 and media type
        /// to application/json, and every caller here uses both defaults.
        /// </summary>
        private static StringContent BuildStringContent<T>(T data, Encoding encoding = null, string mediaType = null)
        {
            return new StringContent(JsonConvert.SerializeObject(data), encoding ?? Encoding.UTF8, mediaType ?? "application/json");
        }

        /// <summary>
        /// string.Contains is an ordinal, case-sensitive match on the whole absolute URI, so
        /// "RosteringApi" would not match.
        /// </summary>
        private static bool IsCallingRosteringApi(string url)
        {
            return url.Contains(rosteringApiString);
        }
    }
}
