/*
 * Declares the comment counters shared by the group and profile post providers.
 */
namespace Loop.Core.Social.Posts
{
    public interface IPostProvider
    {
        int CountOfComments { get; }
        bool HasMoreComments { get; }
    }
}
