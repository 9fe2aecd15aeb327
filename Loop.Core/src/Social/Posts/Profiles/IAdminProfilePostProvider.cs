namespace Loop.Core.Social.Posts.Profiles
{
    /// <summary>
    /// One profile post and its comments, read through the admin endpoints.
    /// </summary>
    public interface IAdminProfilePostProvider : IProfilePostProvider
    {
    }
}
