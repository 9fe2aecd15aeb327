/*
 * Generic HTTP client contract. Typed GET, POST, PUT and DELETE calls take a path, an optional
 * cancellation token and optional query-string parameters, while ProcessRequest sends a prebuilt
 * HttpRequestMessage. Overloads that return a value also accept an optional Newtonsoft
 * JsonConverter; the plain Task overloads take none. Several other API clients here extend this
 * interface.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Loop.Core.Http
{
    public interface IBaseApiClient
    {
        Task<TReturn> ProcessRequest<TReturn>(HttpRequestMessage httpRequestMessage,
            CancellationToken? cancellationToken = null, JsonConverter converter = null);

        Task<T> GetAsync<T>(string path, CancellationToken? cancellationToken = null,
            IDictionary<string, string> queryStringParameters = null, JsonConverter converter = null);

        Task GetAsync(string path, CancellationToken? cancellationToken = null,
            IDictionary<string, string> queryStringParameters = null);

        /// <summary>
        /// T is the request body type and TReturn the result type; TReturn cannot be inferred from
        /// arguments, so callers write PostAsync&lt;Dto, Result&gt;(path, dto).
        /// </summary>
        Task<TReturn> PostAsync<T, TReturn>(string path, T data, CancellationToken? cancellationToken = null,
            IDictionary<string, string> queryStringParameters = null, JsonConverter converter = null);

        Task<TReturn> PutAsync<T, TReturn>(string path, T data, CancellationToken? cancellationToken = null,
            IDictionary<string, string> queryStringParameters = null, JsonConverter converter = null);

        Task PostAsync<T>(string path, T data, CancellationToken? cancellationToken = null,
            IDictionary<string, string> queryStringParameters = null);

        Task PutAsync<T>(string path, T data, CancellationToken? cancellationToken = null,
            IDictionary<string, string> queryStringParameters = null);

        Task DeleteAsync(string path, CancellationToken? cancellationToken = null,
            IDictionary<string, string> queryStringParameters = null);

        Task<T> DeleteAsync<T>(string path, CancellationToken? cancellationToken = null,
            IDictionary<string, string> queryStringParameters = null, JsonConverter converter = null);
    }
}
