using System.Collections.Generic;
using Loop.Core.Social.Premium.Dto.Surveys;

namespace Loop.App.Models.Messages.Mappers
{
    /// <summary>
    /// Turns the answers given on screen into the survey answers the API takes.
    /// </summary>
    public interface ISurveyMapper
    {
        SurveyInputDto? MapSurveyInputModel(SurveyDetailsDto? survey, IEnumerable<SurveyQuestionModel>? questions);
    }
}
