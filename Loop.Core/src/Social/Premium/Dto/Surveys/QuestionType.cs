/*
 * Lists the question kinds a survey can hold; values start at 1, so default(QuestionType) is 0 and
 * matches no name.
 */
namespace Loop.Core.Social.Premium.Dto.Surveys
{
    public enum QuestionType
    { 
        Freetext = 1,
        MulipleChoice = 2,
        SingleChoice = 3
    }
}
