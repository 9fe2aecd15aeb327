/*
 * Distinguishes polls from surveys; values start at 1, so default(SurveyType) is 0 and matches
 * neither name.
 */
namespace Loop.Core.Social.Premium.Models
{
    public enum SurveyType
    {
        Poll = 1,
        Survey = 2
    }
}
