/*
 * Reads surveys, sends filled surveys and fetches link previews. Each call goes through
 * BaseApiClient's GetAsync or PostAsync with a path relative to the client's base address, and the
 * response is read into the matching response type.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Premium.Dto.OpenGraph;
using Loop.Core.Social.Premium.Dto.Surveys;

namespace Loop.Core.Http.Clients.Premium
{
    /// <summary>
    /// Surveys and link previews, on the premium API.
    /// </summary>
    public class PremiumApiClient : BaseApiClient, IPremiumApiClient
    {
        public PremiumApiClient(HttpClient httpClient) : base(httpClient)
        {
            // Every request sent through this HttpClient then asks for a JSON answer. The
            // null-conditional skips the header when the base class leaves HttpClient null.
            HttpClient?.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        }

        public Task<SurveyResponse> GetSurveyByIdAsync(Guid surveyId, CancellationToken? cancellationToken = null)
        {
            return GetAsync<SurveyResponse>($"surveys/{surveyId}", cancellationToken);
        }

        public Task<FillSurveyResponse> SendSurveyAsync(SurveyInputDto data, CancellationToken? cancellationToken = null)
        {
            return PostAsync<SurveyInputDto, FillSurveyResponse>("surveys/fill", data, cancellationToken);
        }

        public Task<UrlMetadataResponse> GetUrlMetadata(string url, CancellationToken? cancellationToken)
        {
            // The link is passed as the query parameter "url" rather than in the path.
            return GetAsync<UrlMetadataResponse>("opengraph/metadata", cancellationToken, new Dictionary<string, string> { { "url", url } });
        }
    }
}
