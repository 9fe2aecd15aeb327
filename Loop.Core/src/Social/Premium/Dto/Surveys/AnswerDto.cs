/*
 * Holds one submitted answer: its Id, question type, chosen OptionId and free Text.
 */
using System;

namespace Loop.Core.Social.Premium.Dto.Surveys
{
    public class AnswerDto
    {
        public Guid Id { get; set; }
        public bool IsOptional { get; set; }
        public QuestionType Type { get; set; }
        public Guid OptionId { get; set; }
        public string Text { get; set; }
    }
}
