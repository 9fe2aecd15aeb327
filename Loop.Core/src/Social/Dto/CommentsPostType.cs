/*
 * Post owners for comments, pinned to values 0, 1 and 2: profile, group and page.
 */
namespace Loop.Core.Social.Dto
{
    public enum CommentsPostType
    {
        Profile = 0,
        Group = 1,
        Page = 2,
    }
}
