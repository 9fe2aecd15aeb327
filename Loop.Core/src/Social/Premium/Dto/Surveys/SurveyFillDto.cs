/*
 * Holds a survey submission: the survey Id and Type with its list of AnswerDto.
 */
using System;
using System.Collections.Generic;

namespace Loop.Core.Social.Premium.Dto.Surveys
{
    public class SurveyFillDto
    {
        public Guid Id { get; set; }
        public int Type { get; set; }
        public List<AnswerDto> Answers { get; set; }
    }
}
