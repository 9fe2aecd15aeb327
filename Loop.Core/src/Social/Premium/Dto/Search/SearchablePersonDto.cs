/*
 * Holds one person match: a numeric id plus first name, surname, username, staff number and grade
 * type as strings.
 */
namespace Loop.Core.Social.Premium.Dto.Search
{
    public class SearchablePersonDto
    {
        public int Id { get; set; }
        public string Surname { get; set; }
        public string Firstname { get; set; }
        public string StaffNo { get; set; }
        public string GradeType { get; set; }
        public string Username { get; set; }
    }
}
