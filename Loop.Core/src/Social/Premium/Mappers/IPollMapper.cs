/*
 * Declares a mapping from a poll id, a chosen answer id and answer text into a SurveyInputDto.
 */
using Loop.Core.Social.Premium.Dto.Surveys;
using System;

namespace Loop.Core.Social.Premium.Mappers
{
    public interface IPollMapper
    {
        SurveyInputDto MapSurveyInputModel(Guid pollId, Guid answerId, string answer);
    }
}
