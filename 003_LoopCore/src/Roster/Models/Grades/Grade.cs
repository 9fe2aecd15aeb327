namespace Loop.Core.Roster.Models.Grades
{
    public class Grade
    {
    }

    public class GradeType
    {
    }
}
