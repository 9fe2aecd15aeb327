/*
 * Bridges a Play services task to a .NET task. ToAwaitableTask registers a listener that holds a
 * TaskCompletionSource and returns that source's task. The listener completes the source when the
 * Play services task finishes.
 */
using System.Threading.Tasks;
using Android.Gms.Tasks;

namespace Loop.Droid.Extensions
{
    /// <summary>
    /// Awaits a Play services task: its result when it succeeds, its exception when it fails, a
    /// cancellation when it is cancelled.
    /// </summary>
    public static class TaskExtensions
    {
        public static Task<Java.Lang.Object> ToAwaitableTask(this Android.Gms.Tasks.Task task)
        {
            var completion = new TaskCompletionSource<Java.Lang.Object>();
            task.AddOnCompleteListener(new OnCompleteListener(completion));
            return completion.Task;
        }

        /// <summary>
        /// Derives from Java.Lang.Object so that it can be handed to the Java side as an
        /// IOnCompleteListener.
        /// </summary>
        private sealed class OnCompleteListener : Java.Lang.Object, IOnCompleteListener
        {
            private readonly TaskCompletionSource<Java.Lang.Object> _completion;

            public OnCompleteListener(TaskCompletionSource<Java.Lang.Object> completion)
            {
                _completion = completion;
            }

            public void OnComplete(Android.Gms.Tasks.Task task)
            {
                // Cancellation is checked first because a cancelled task also reports IsSuccessful
                // as false, and would otherwise land in the exception branch. The Try methods do
                // not throw if the source has already been completed.
                if (task.IsCanceled)
                    _completion.TrySetCanceled();
                else if (task.IsSuccessful)
                    _completion.TrySetResult(task.Result);
                else
                    _completion.TrySetException(task.Exception);
            }
        }
    }
}
