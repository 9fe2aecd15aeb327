/*
 * Reads a survey by id and sends a filled-in survey through the premium API. Both calls, the send
 * included, go through the query handler, so each returns a QueryResult that wraps the API's
 * response type.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Premium.Dto.Surveys;

namespace Loop.Core.Social.Premium.Services.Implementations
{
    /// <summary>
    /// Surveys and polls through the premium API.
    /// </summary>
    public class SurveysService : ISurveysService
    {
        private readonly IPremiumApiClient _premiumApiClient;
        private readonly IQueryHandler _queryHandler;

        public SurveysService(IPremiumApiClient premiumApiClient, IQueryHandler queryHandler)
        {
            _premiumApiClient = premiumApiClient;
            _queryHandler = queryHandler;
        }

        /// <summary>
        /// The survey id is passed on unchanged, and the handler's result is returned as it is.
        /// </summary>
        public async Task<QueryResult<SurveyResponse>> GetSurveyByIdAsync(Guid surveyId, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _premiumApiClient.GetSurveyByIdAsync(surveyId, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// The answer model goes to the API as it is, and the result carries the FillSurveyResponse
        /// the API returns.
        /// </summary>
        public async Task<QueryResult<FillSurveyResponse>> SendSurveyAsync(SurveyInputDto answerModel, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _premiumApiClient.SendSurveyAsync(answerModel, cancellationToken)).ConfigureAwait(false);
        }
    }
}
