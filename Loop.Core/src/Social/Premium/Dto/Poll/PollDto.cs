/*
 * Describes a poll by Id, title and type with its list of PollQuestionDto;
 * PollMapper.DeserializePollData fills it from JSON.
 */
using System;
using System.Collections.Generic;

namespace Loop.Core.Social.Premium.Dto.Poll
{
    public class PollDto
    {
        public Guid Id { get; set; }
        public string Title { get; set; }
        public int Type { get; set; }
        
        public List<PollQuestionDto> Questions { get; set; }
        public string CustomerCode { get; set; }
    }
}
