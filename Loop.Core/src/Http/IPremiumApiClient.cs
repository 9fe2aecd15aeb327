/*
 * Premium API: fetches a survey by Guid, submits filled survey input, and retrieves metadata for a
 * URL. GetUrlMetadata has no default for its token, so callers must pass one, though it may be
 * null.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Premium.Dto.OpenGraph;
using Loop.Core.Social.Premium.Dto.Surveys;

namespace Loop.Core.Http
{
    public interface IPremiumApiClient : IBaseApiClient
    {
        Task<SurveyResponse> GetSurveyByIdAsync(Guid surveyId, CancellationToken? cancellationToken = null);
        Task<FillSurveyResponse> SendSurveyAsync(SurveyInputDto data, CancellationToken? cancellationToken = null);

        Task<UrlMetadataResponse> GetUrlMetadata(string url, CancellationToken? cancellationToken);
    }
}
