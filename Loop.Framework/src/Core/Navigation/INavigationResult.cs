using System;

namespace Loop.Framework.Core.Navigation
{
    /// <summary>
    /// The outcome of a navigation request: navigation reports a failure here instead of throwing.
    /// </summary>
    public interface INavigationResult
    {
        bool Success { get; }

        Exception Exception { get; }
    }

    public class NavigationResult : INavigationResult
    {
        public bool Success { get; set; }

        public Exception Exception { get; set; }
    }
}
