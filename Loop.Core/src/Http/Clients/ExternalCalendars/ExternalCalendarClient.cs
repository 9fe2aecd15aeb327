/*
 * Fetches an external calendar feed over HTTP and parses it with Ical.Net. GetCalendar first
 * rewrites the link's scheme through GetCalendarUrl, then sends a GET request with a new
 * HttpClient and reads the body as text. A failure status throws a RestApiException carrying that
 * body, a 204 gives null, and any other success is parsed into a Calendar.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Ical.Net;
using Loop.Core.Exceptions;
using Loop.Core.Roster.Models.ExternalCalendar;

namespace Loop.Core.Http.Clients.ExternalCalendars
{
    public class ExternalCalendarClient : IExternalCalendarClient
    {
        private static readonly string HttpProtocol = "http:";
        private static readonly string HttpsProtocol = "https:";
        private static readonly string WebCalendarProtocol = "webcal:";

        public async Task<Calendar> GetCalendar(ExternalCalendarModel externalCalendar, CancellationToken? cancellationToken = null)
        {
            var link = GetCalendarUrl(externalCalendar.Link);
            using var request = new HttpRequestMessage(HttpMethod.Get, link);
            using var httpClient = new HttpClient();
            // A token that is already cancelled stops the call here, before any request is sent; a
            // missing token means the request can't be cancelled.
            cancellationToken?.ThrowIfCancellationRequested();
            using var response = await httpClient
                .SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken ?? CancellationToken.None)
                .ConfigureAwait(false);
            // The body is read before the status check so that the error text can go into the
            // exception.
            string json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                throw new RestApiException(response.StatusCode, json);
            }

            // 204 is itself a success status, so it passes the check above and ends here with null
            // instead of an empty calendar.
            if (response.StatusCode == HttpStatusCode.NoContent)
            {
                return null;
            }
            return Calendar.Load(json);

        }

        private string GetCalendarUrl(string url)
        {
            if (url.StartsWith(HttpProtocol))
            {
                return HttpsProtocol + url.Substring(HttpProtocol.Length);
            }

            if (url.StartsWith(WebCalendarProtocol))
            {
                url = HttpsProtocol + url.Substring(WebCalendarProtocol.Length);
            }

            return url;
        }
    }
}
