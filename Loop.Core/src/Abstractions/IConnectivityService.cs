using System;

namespace Loop.Core.Abstractions
{
    /// <summary>
    /// Reports whether the internet can be reached and calls ConnectivityChangedAction on each
    /// change while subscribed.
    /// </summary>
    public interface IConnectivityService
    {
        bool IsInternetAvailable { get; }

        Action ConnectivityChangedAction { get; set; }

        void SubscribeToConnectivityChanges();

        void UnSubscribeToConnectivityChanges();
    }
}
