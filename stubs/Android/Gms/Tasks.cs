// Stand-in for Google Play services' Tasks (Android.Gms.Tasks) and the await support of
// Android.Gms.Extensions: a Gms task is a .NET task with Java-style listeners.
using System;
using System.Runtime.CompilerServices;
using SystemTask = System.Threading.Tasks.Task;

namespace Android.Gms.Tasks
{
    public interface IOnCompleteListener
    {
        void OnComplete(Task task);
    }

    public class Task : Java.Lang.Object
    {
        internal Task(System.Threading.Tasks.Task<Java.Lang.Object> inner)
        {
            Inner = inner;
        }

        internal System.Threading.Tasks.Task<Java.Lang.Object> Inner { get; }

        public bool IsComplete => Inner.IsCompleted;

        public bool IsCanceled => Inner.IsCanceled;

        public bool IsSuccessful => Inner.Status == System.Threading.Tasks.TaskStatus.RanToCompletion;

        public Java.Lang.Object Result => Inner.Result;

        public Java.Lang.Exception Exception => Inner.IsFaulted ? new Java.Lang.Exception(Inner.Exception.InnerException?.Message) : null;

        /// <summary>The listener is called on the main thread once the task is done, as Play services does.</summary>
        public Task AddOnCompleteListener(IOnCompleteListener listener)
        {
            Inner.ContinueWith(_ => new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() => listener.OnComplete(this)));
            return this;
        }
    }
}

namespace Android.Gms.Extensions
{
    public static class TasksExtensions
    {
        public static TaskAwaiter<Java.Lang.Object> GetAwaiter(this Android.Gms.Tasks.Task task) => task.Inner.GetAwaiter();

        public static async System.Threading.Tasks.Task<T> AsAsync<T>(this Android.Gms.Tasks.Task task) where T : Java.Lang.Object => (T)await task.Inner;
    }
}

namespace Java.Lang
{
    public class Exception : System.Exception
    {
        public Exception()
        {
        }

        public Exception(string message) : base(message)
        {
        }
    }
}
