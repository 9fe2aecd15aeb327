/*
 * Adds a Response string to the inherited Code and Reason.
 */
namespace Loop.Core.Social.Premium.Dto.Surveys
{
    public class FillSurveyResponse : BaseSurveyResponse
    {
        public string Response { get; set; }
    }
}
