namespace Loop.Framework.Core.Threading
{
    /// <summary>
    /// Gives code that is not created by the container the app's main-thread service; BaseApp sets
    /// it when the framework services are initialised.
    /// </summary>
    public static class MainThreadHelper
    {
        public static IMainThread Instance { get; set; }
    }
}
