namespace Loop.Framework.Core.Navigation
{
    /// <summary>
    /// How the page receiving the parameters was reached.
    /// </summary>
    public enum NavigationMode
    {
        /// <summary>The page was shown again because the page above it was removed.</summary>
        Back,
        /// <summary>The page was newly created and shown.</summary>
        New,
        Forward,
        Refresh
    }
}
