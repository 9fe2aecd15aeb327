namespace Loop.Core.Social.Pages
{
    /// <summary>
    /// The pages the current user owns.
    /// </summary>
    public interface IOwnedPagesProvider : IPagesProvider
    {
    }
}
