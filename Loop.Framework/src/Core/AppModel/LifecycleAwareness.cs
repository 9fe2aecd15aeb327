namespace Loop.Framework.Core.AppModel
{
    /// <summary>
    /// Told when the app goes to the background and comes back, if it is the page on screen or
    /// its view model.
    /// </summary>
    public interface IApplicationLifecycleAware
    {
        void OnSleep();

        void OnResume();
    }

    /// <summary>
    /// Told when the device's connection changes, if it is the page on screen or its view model.
    /// </summary>
    public interface IConnectivityAware
    {
        void OnConnectivityChanged();
    }
}
