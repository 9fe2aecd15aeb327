/*
 * Declares survey access by Guid: reading a survey and sending answers built as a SurveyInputDto,
 * such as the one IPollMapper produces.
 */
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Premium.Dto.Surveys;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Social.Premium.Services
{
    public interface ISurveysService
    {
        Task<QueryResult<SurveyResponse>> GetSurveyByIdAsync(Guid surveyId, CancellationToken? cancellationToken = null);
        Task<QueryResult<FillSurveyResponse>> SendSurveyAsync(SurveyInputDto answerModel, CancellationToken? cancellationToken = null);
    }
}
