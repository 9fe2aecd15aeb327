using System;

namespace Loop.Framework.Core.Threading
{
    /// <summary>
    /// The UI thread: whether the caller is on it, and queueing work onto it.
    /// </summary>
    public interface IMainThread
    {
        bool IsMainThread { get; }

        void BeginInvokeOnMainThread(Action action);
    }
}
