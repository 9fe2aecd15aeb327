/*
 * Holds the Code and Reason strings that both survey response types inherit.
 */
namespace Loop.Core.Social.Premium.Dto.Surveys
{
    public class BaseSurveyResponse
    {
        public string Code { get; set; }
        public string Reason { get; set; }
    }
}
