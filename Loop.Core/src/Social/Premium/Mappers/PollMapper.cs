/*
 * Turns stored poll JSON into poll DTOs and a single poll vote into a survey submission. The two
 * static readers parse with Newtonsoft.Json and turn any exception into null, so callers must
 * null-check; the instance method builds a SurveyInputDto holding one single-choice answer.
 */
using Loop.Core.Social.Dto;
using Loop.Core.Social.Premium.Dto.Poll;
using Loop.Core.Social.Premium.Dto.Surveys;
using Loop.Core.Users;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace Loop.Core.Social.Premium.Mappers
{
    public class PollMapper : IPollMapper
    {
        public static PollDto DeserializePollData(string body)
        {
            // Any exception yields null, so a caller cannot tell bad JSON from other failures; no
            // blank check precedes the call here.
            try
            {
                return JsonConvert.DeserializeObject<PollDto>(body);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        public static PollCompletedDto DeserializeVotedPollData(string body)
        {
            // Null, empty or whitespace bodies return null before parsing is tried.
            if (string.IsNullOrWhiteSpace(body))
                return null;

            try
            {
                // The body must be a JSON array; for "[{..},{..}]" only the first element is
                // returned, and "[]" gives null through FirstOrDefault.
                var data = JsonConvert.DeserializeObject<List<PollCompletedDto>>(body);
                return data?.FirstOrDefault();
            }
            catch (Exception e)
            {
                return null;
            }
        }

        public SurveyInputDto MapSurveyInputModel(Guid pollId, Guid answerId, string answer)
        {
            return new SurveyInputDto()
            {
                Model = new SurveyFillDto()
                {
                    Answers = new List<AnswerDto>()
                    {
                        new AnswerDto()
                        {
                            // pollId fills both this answer's Id and the submission's Id; Type is
                            // set to 1, and CustomerCode and Token are not set.
                            Id = pollId,
                            OptionId = answerId,
                            Text = answer,
                            Type = QuestionType.SingleChoice
                        }
                    },
                    Id = pollId,
                    Type = 1
                }
            };
        }
    }
}
