using System.Threading;

namespace Loop.Core.Application.Utilities
{
    /// <summary>
    /// A cancellation token source that tells whether it has been disposed.
    /// </summary>
    public class CustomCancellationTokenSource : CancellationTokenSource
    {
        public bool IsDisposed { get; private set; }

        protected override void Dispose(bool disposing)
        {
            IsDisposed = true;
            base.Dispose(disposing);
        }
    }
}
