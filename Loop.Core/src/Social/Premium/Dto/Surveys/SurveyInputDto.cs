/*
 * Wraps a SurveyFillDto with a customer code and token; PollMapper leaves both strings null.
 */
namespace Loop.Core.Social.Premium.Dto.Surveys
{
    public class SurveyInputDto
    {
        public SurveyFillDto Model { get; set; }
        public string CustomerCode { get; set; }
        public string Token { get; set; }
    }
}
