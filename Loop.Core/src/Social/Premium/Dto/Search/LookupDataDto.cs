/*
 * Declares LookupDataDto, a type with no members or behaviour.
 */
namespace Loop.Core.Social.Premium.Dto.Search
{
    public class LookupDataDto
    {
    }
}
