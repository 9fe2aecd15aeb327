/*
 * Source kinds start at 1, so Cover is 2, Page is 3 and Group is 4.
 */
namespace Loop.Core.Social.Dto
{
    public enum SourceType
    {
        Profile = 1,
        Cover,
        Page,
        Group,
    }
}
