// Stand-in for the app's backend: the social, premium, roster, notifications and messaging APIs,
// the image routes and the sign-in domain (the messaging hub is MessagingHub.cs). An HTTP server on 127.0.0.1 that answers each request
// from a JSON data file, answers 404 where nothing matches, and logs every request to standard output.
//
//   dotnet run --project stubs/ApiServer -- --port 5080 --data stubs/ApiServer/sample-data.json
//
// The data file is an object of sections (one per area), each an array of entries:
//   { "method": "GET", "path": "/social/Groups/GetGroup/*", "status": 200, "headers": {..}, "body": <JSON> }
// "method" may be "*" (any, the default); "*" in "path" matches any run of characters, "/" too;
// a query in the pattern ("/x?skip=0&take=*") must be present in the request, other parameters
// are ignored. "status" defaults to 200; "body" is sent as JSON, "text" as plain text (a
// "Content-Type" in "headers" names another type); a 204 sends nothing. Inside a body,
// { "$json": X } stands for the string that holds X's JSON text, as the roster API's proxy sends
// its results. In the answer, {{day+N}} becomes the date N days from
// today and {{monday+N}} the date N days from this week's Monday (yyyy-MM-dd; N may be negative
// or left out), so the roster's weeks always hold items. Where several entries match, the one
// with the most literal characters wins, the first one on a tie. An entry with
// "after": { "method": .., "path": .. } answers only once such a request has been answered, and then
// before the others; of several, the one whose request came last (so the data can follow a change
// the app makes, as an opt in and an opt out). Comments (//) and trailing commas are allowed in the file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace ApiServer
{
    public static class Program
    {
        private static readonly object LogLock = new object();

        public static int Main(string[] args)
        {
            var port = 5080;
            string dataPath = null;
            for (var i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--data") dataPath = args[i + 1];
            }
            if (dataPath == null)
            {
                Console.Error.WriteLine("usage: ApiServer --port PORT --data FILE.json");
                return 2;
            }

            var routes = Route.Load(dataPath);
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Console.WriteLine($"ApiServer: {routes.Count} routes from {dataPath}, listening on http://127.0.0.1:{port}/");

            while (true)
            {
                var context = listener.GetContext();
                Task.Run(() => Answer(context, routes));
            }
        }

        private static void Answer(HttpListenerContext context, List<Route> routes)
        {
            var request = context.Request;
            if (MessagingHub.Serves(request.Url.AbsolutePath))
            {
                _ = MessagingHub.Answer(context);
                return;
            }

            string body;
            using (var reader = new StreamReader(request.InputStream, request.ContentEncoding ?? Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }

            var path = request.Url.AbsolutePath;
            var query = ParseQuery(request.Url.Query);
            var route = routes.Where(r => r.Matches(request.HttpMethod, path, query) && (r.After == null || r.SeenAt > 0))
                              .OrderByDescending(r => r.SeenAt)
                              .ThenByDescending(r => r.Weight)
                              .FirstOrDefault();

            var status = route?.Status ?? 404;
            lock (LogLock)
            {
                Console.WriteLine($"{DateTime.Now:HH:mm:ss} {request.HttpMethod} {request.Url.PathAndQuery} -> {status}"
                                  + (route == null ? " (no match)" : $" ({route.Section}: {route.Pattern})"));
                if (body.Length > 0)
                {
                    Console.WriteLine("    " + body);
                }
            }

            var response = context.Response;
            var content = route?.Content == null ? null : Dates.Replace(route.Content, FillDate);
            if (status < 300)
            {
                content = MessagingHub.Stored(request.HttpMethod, path, query, body, content);
                // Before the answer goes, so a request the app makes on receiving it already finds
                // the entries that wait for this one.
                var seen = Interlocked.Increment(ref _answered);
                foreach (var waiting in routes.Where(r => r.After?.Matches(request.HttpMethod, path, query) == true))
                {
                    waiting.SeenAt = seen;
                }
            }
            try
            {
                response.StatusCode = status;
                if (route != null)
                {
                    foreach (var header in route.Headers)
                    {
                        response.Headers[header.Key] = header.Value;
                    }
                }

                if (content != null && status != 204)
                {
                    var bytes = Encoding.UTF8.GetBytes(content);
                    response.ContentType = route.ContentType;
                    response.ContentLength64 = bytes.Length;
                    response.OutputStream.Write(bytes, 0, bytes.Length);
                }
            }
            finally
            {
                response.Close();
            }

            if (status < 300)
            {
                MessagingHub.Notify(request.HttpMethod, path, query, body, content);
            }
        }

        private static long _answered;

        private static readonly Regex Dates = new Regex(@"\{\{(day|monday)([+-]\d+)?\}\}");

        private static string FillDate(Match match)
        {
            var today = DateTime.Today;
            var start = match.Groups[1].Value == "day" ? today : today.AddDays(-(((int)today.DayOfWeek + 6) % 7));
            var offset = match.Groups[2].Success ? int.Parse(match.Groups[2].Value) : 0;
            return start.AddDays(offset).ToString("yyyy-MM-dd");
        }

        private static Dictionary<string, string> ParseQuery(string query)
        {
            var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var pair in query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = pair.Split('=', 2);
                result[WebUtility.UrlDecode(parts[0])] = parts.Length > 1 ? WebUtility.UrlDecode(parts[1]) : "";
            }
            return result;
        }
    }

    /// <summary>
    /// One entry of the data file.
    /// </summary>
    public class Route
    {
        public string Section { get; private set; }
        public string Pattern { get; private set; }
        public int Status { get; private set; }
        public Dictionary<string, string> Headers { get; } = new Dictionary<string, string>();
        public string Content { get; private set; }
        public string ContentType { get; private set; }

        /// <summary>
        /// The count of literal characters in the pattern: the more specific entry wins.
        /// </summary>
        public int Weight { get; private set; }

        /// <summary>
        /// The request after which this entry answers, and when it was last answered (0: not yet).
        /// </summary>
        public Route After { get; private set; }
        public long SeenAt { get; set; }

        private string _method;
        private Regex _path;
        private readonly List<(string Key, Regex Value)> _query = new List<(string, Regex)>();

        public static List<Route> Load(string file)
        {
            var options = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };
            using var document = JsonDocument.Parse(File.ReadAllText(file), options);
            var routes = new List<Route>();
            foreach (var section in document.RootElement.EnumerateObject())
            {
                foreach (var entry in section.Value.EnumerateArray())
                {
                    routes.Add(Parse(section.Name, entry));
                }
            }
            return routes;
        }

        private static Route Parse(string section, JsonElement entry)
        {
            var pattern = entry.GetProperty("path").GetString();
            var route = new Route
            {
                Section = section,
                Pattern = pattern,
                _method = entry.TryGetProperty("method", out var method) ? method.GetString() : "*",
                Status = entry.TryGetProperty("status", out var status) ? status.GetInt32() : 200,
                Weight = pattern.Count(c => c != '*'),
            };

            var parts = pattern.Split('?', 2);
            route._path = Wildcard(parts[0]);
            if (parts.Length > 1)
            {
                foreach (var pair in parts[1].Split('&', StringSplitOptions.RemoveEmptyEntries))
                {
                    var keyValue = pair.Split('=', 2);
                    route._query.Add((keyValue[0], Wildcard(keyValue.Length > 1 ? keyValue[1] : "*")));
                }
            }

            if (entry.TryGetProperty("headers", out var headers))
            {
                foreach (var header in headers.EnumerateObject())
                {
                    route.Headers[header.Name] = header.Value.GetString();
                }
            }

            if (entry.TryGetProperty("body", out var body))
            {
                route.Content = Write(body);
                route.ContentType = "application/json; charset=utf-8";
            }
            else if (entry.TryGetProperty("text", out var text))
            {
                route.Content = text.GetString();
                route.ContentType = "text/plain; charset=utf-8";
            }
            if (entry.TryGetProperty("after", out var after))
            {
                route.After = Parse(section, after);
            }
            if (route.Headers.Remove("Content-Type", out var type))
            {
                route.ContentType = type;
            }
            return route;
        }

        private static readonly JsonSerializerOptions Plain = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        /// <summary>
        /// The element's JSON text, with each { "$json": X } written as a string holding X's text.
        /// </summary>
        private static string Write(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    var properties = element.EnumerateObject().ToList();
                    if (properties.Count == 1 && properties[0].Name == "$json")
                    {
                        return JsonSerializer.Serialize(Write(properties[0].Value), Plain);
                    }
                    return "{" + string.Join(",", properties.Select(p => JsonSerializer.Serialize(p.Name, Plain) + ":" + Write(p.Value))) + "}";
                case JsonValueKind.Array:
                    return "[" + string.Join(",", element.EnumerateArray().Select(Write)) + "]";
                default:
                    return element.GetRawText();
            }
        }

        public bool Matches(string method, string path, Dictionary<string, string> query)
        {
            return (_method == "*" || string.Equals(_method, method, StringComparison.OrdinalIgnoreCase))
                   && _path.IsMatch(path)
                   && _query.All(q => query.TryGetValue(q.Key, out var value) && q.Value.IsMatch(value));
        }

        private static Regex Wildcard(string pattern)
        {
            return new Regex("^" + string.Join(".*", pattern.Split('*').Select(Regex.Escape)) + "$",
                             RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        }
    }
}
