/*
 * Data shapes for a poll question and its answer options, each with an Id, a title and an Order
 * value; a question keeps its options in a list.
 */
using System;
using System.Collections.Generic;

namespace Loop.Core.Social.Premium.Dto.Poll
{
    public class PollQuestionDto
    {
        public Guid Id { get; set; }

        public string Title { get; set; }

        public bool IsOptional { get; set; }

        public bool Type { get; set; }

        public int Order { get; set; }

        public List<PollQuestionOptionDto> Options { get; set; }
    }

    public class PollQuestionOptionDto
    {
        public Guid Id { get; set; }

        public string Title { get; set; }

        public int Order { get; set; }
    }
}
