/*
 * Declares platform checks, main-window and background changes, and sync and async main-thread
 * dispatch so shared code reaches device behaviour through one abstraction.
 */
using System;
using System.Threading.Tasks;

namespace Loop.Presentation.Services
{
    public interface IDeviceService
    {
        bool IsAndroid { get; }
        bool IsiOS { get; }
        void CloseMainWindow();
        Task SetDefaultWindowBackgroundAsync();
        void InvokeOnMainThread(Action action);
        Task SetLoadingBackgroundWindowAsync();
        Task InvokeOnMainThreadAsync(Func<Task> func);
    }
}
