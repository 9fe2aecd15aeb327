/*
 * Describes a survey: its Id, title, owner, type and message, the recipient list with a separate
 * NoRecipients count, and its QuestionDto list; SurveyResponse carries it.
 */
using System;
using System.Collections.Generic;

namespace Loop.Core.Social.Premium.Dto.Surveys
{
    public class SurveyDetailsDto
    {
        public Guid Id { get; set; }
        public string Title { get; set; }
        public int OwnerId { get; set; }
        public string OwnerName { get; set; }
        public int Type { get; set; }
        public List<RecipientDto> Recipients { get; set; }
        public int NoRecipients { get; set; }
        public string Message { get; set; }
        public List<QuestionDto> Questions { get; set; }
    }
}
