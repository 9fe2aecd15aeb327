/*
 * Reports whether the device has internet access and forwards each platform connectivity change to
 * ConnectivityChangedAction, between a subscribe and an unsubscribe call.
 */
using System;
using Loop.Core.Abstractions;
using Xamarin.Essentials;

namespace Loop.App.Services.Implementations
{
    /// <summary>
    /// Reports from the device whether the internet can be reached, and calls
    /// ConnectivityChangedAction on each change while subscribed.
    /// </summary>
    public class ConnectivityService : IConnectivityService
    {
        private bool _subscribed;

        /// <summary>
        /// Only full Internet access counts; ConstrainedInternet or Local access gives false.
        /// </summary>
        public bool IsInternetAvailable => Connectivity.NetworkAccess == NetworkAccess.Internet;

        public Action ConnectivityChangedAction { get; set; }

        public void SubscribeToConnectivityChanges()
        {
            // Without this flag, a second subscribe would attach the handler twice and run the
            // action twice per change.
            if (!_subscribed)
            {
                Connectivity.ConnectivityChanged += OnConnectivityChanged;
                _subscribed = true;
            }
        }

        public void UnSubscribeToConnectivityChanges()
        {
            // Removing a handler that was never attached does nothing, so unsubscribing first is
            // harmless.
            Connectivity.ConnectivityChanged -= OnConnectivityChanged;
            _subscribed = false;
        }

        private void OnConnectivityChanged(object sender, ConnectivityChangedEventArgs e) => ConnectivityChangedAction?.Invoke();
    }
}
