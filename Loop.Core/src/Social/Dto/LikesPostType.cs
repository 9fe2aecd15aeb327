/*
 * Likeable item kinds, with values 0 to 3 pinned explicitly.
 */
namespace Loop.Core.Social.Dto
{
    public enum LikesPostType
    {
        Profile = 0,
        Group = 1,
        Page = 2,
        PagePostComment = 3,
    }
}
