using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http.Clients.Social;
using Loop.Core.RequestHandlers;
using Loop.Tests.CoreBase;

namespace Loop.Tests.CoreSocial
{
    /// <summary>
    /// The real API clients and request handlers over an HttpMessageHandler that answers each
    /// request from the routes a test gives (method and path, without the query), records every
    /// request, and answers 404 where no route matches.
    /// </summary>
    public class SocialApiHost : HttpMessageHandler
    {
        private readonly Dictionary<string, Queue<(HttpStatusCode Status, string Body)>> _routes =
            new Dictionary<string, Queue<(HttpStatusCode, string)>>(StringComparer.OrdinalIgnoreCase);

        public SocialApiHost()
        {
            var httpClient = new HttpClient(this) { BaseAddress = new Uri("http://127.0.0.1/socialapi/") };
            SocialApiClient = new SocialApiClient(httpClient);
            QueryHandler = new QueryHandler(new QueryHandlerTests.Online(), null, new QueryHandlerTests.KeyLocalization());
            CommandHandler = new CommandHandler(new QueryHandlerTests.Online(), new QueryHandlerTests.KeyLocalization());
        }

        /// <summary>
        /// An HttpClient of another API, answered by the same routes.
        /// </summary>
        public HttpClient ClientFor(string api) => new HttpClient(this) { BaseAddress = new Uri($"http://127.0.0.1/{api}/") };

        public CommandHandler CommandHandler { get; }

        public SocialApiClient SocialApiClient { get; }

        public QueryHandler QueryHandler { get; }

        public List<(HttpMethod Method, string Path, IDictionary<string, string> Query, string Body)> Requests { get; } =
            new List<(HttpMethod, string, IDictionary<string, string>, string)>();

        /// <summary>
        /// Answers of one route are given out in order; the last one repeats.
        /// </summary>
        public SocialApiHost On(HttpMethod method, string path, string body, HttpStatusCode status = HttpStatusCode.OK)
        {
            var key = method + " " + path;
            if (!_routes.TryGetValue(key, out var answers))
                _routes[key] = answers = new Queue<(HttpStatusCode, string)>();
            answers.Enqueue((status, body));
            return this;
        }

        public IEnumerable<(HttpMethod Method, string Path, IDictionary<string, string> Query, string Body)> RequestsTo(string path) =>
            Requests.Where(r => string.Equals(r.Path, path, StringComparison.OrdinalIgnoreCase));

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // The path below the client's base address: its first segment names the API.
            var path = request.RequestUri.AbsolutePath.TrimStart('/');
            path = path.Substring(path.IndexOf('/') + 1);
            var query = request.RequestUri.Query.TrimStart('?')
                .Split('&', StringSplitOptions.RemoveEmptyEntries)
                .Select(pair => pair.Split('='))
                .ToDictionary(pair => WebUtility.UrlDecode(pair[0]), pair => WebUtility.UrlDecode(pair.Length > 1 ? pair[1] : ""));
            var body = request.Content == null ? null : await request.Content.ReadAsStringAsync(cancellationToken);
            Requests.Add((request.Method, path, query, body));

            if (!_routes.TryGetValue(request.Method + " " + path, out var answers))
                return new HttpResponseMessage(HttpStatusCode.NotFound) { Content = new StringContent("") };

            var (status, text) = answers.Count > 1 ? answers.Dequeue() : answers.Peek();
            return new HttpResponseMessage(status) { Content = new StringContent(text ?? "", Encoding.UTF8, "application/json") };
        }
    }
}
