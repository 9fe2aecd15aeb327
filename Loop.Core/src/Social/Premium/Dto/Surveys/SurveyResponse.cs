/*
 * Adds the SurveyDetailsDto to the inherited Code and Reason.
 */
namespace Loop.Core.Social.Premium.Dto.Surveys
{
    public class SurveyResponse : BaseSurveyResponse
    {
        public SurveyDetailsDto Survey { get; set; }
    }
}
