/*
 * Holds one survey question: its Id, Title, Order, QuestionType, whether it may be skipped, and
 * its OptionDto choices.
 */
using System;
using System.Collections.Generic;

namespace Loop.Core.Social.Premium.Dto.Surveys
{
    public class QuestionDto
    {
        public Guid Id { get; set; }
        public string Title { get; set; }
        public bool IsOptional { get; set; }
        public QuestionType Type { get; set; }
        public int Order { get; set; }
        public List<OptionDto> Options { get; set; }
    }
}
