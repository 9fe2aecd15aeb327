// Stand-in for Xamarin.Essentials (the device API): the connection is this machine's network.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        Unknown,
        None,
        Local,
        ConstrainedInternet,
        Internet
    }

    public enum ConnectionProfile
    {
        Unknown,
        Bluetooth,
        Cellular,
        Ethernet,
        WiFi
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public ConnectivityChangedEventArgs(NetworkAccess access, IEnumerable<ConnectionProfile> profiles)
        {
            NetworkAccess = access;
            ConnectionProfiles = profiles;
        }

        public NetworkAccess NetworkAccess { get; }

        public IEnumerable<ConnectionProfile> ConnectionProfiles { get; }
    }

    public static class Connectivity
    {
        private static EventHandler<ConnectivityChangedEventArgs> _connectivityChanged;

        /// <summary>
        /// Internet when an interface other than loopback is up, else Local when loopback is (the
        /// API stand-in runs on it), else None.
        /// </summary>
        public static NetworkAccess NetworkAccess
        {
            get
            {
                var up = Up().ToList();
                return up.Any(x => x.NetworkInterfaceType != NetworkInterfaceType.Loopback) ? NetworkAccess.Internet
                    : up.Count > 0 ? NetworkAccess.Local
                    : NetworkAccess.None;
            }
        }

        /// <summary>
        /// Only Wi-Fi and Ethernet are mapped and others become Unknown, so Cellular and Bluetooth,
        /// which the library reports on a phone, never appear.
        /// </summary>
        public static IEnumerable<ConnectionProfile> ConnectionProfiles => Up()
            .Select(x => x.NetworkInterfaceType switch
            {
                NetworkInterfaceType.Wireless80211 => ConnectionProfile.WiFi,
                NetworkInterfaceType.Ethernet => ConnectionProfile.Ethernet,
                _ => ConnectionProfile.Unknown
            })
            .Distinct()
            .ToList();

        /// <summary>
        /// Fires only on a change of .NET's network availability, not, as in the library, on every
        /// change of access or profiles.
        /// </summary>
        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged
        {
            add
            {
                if (_connectivityChanged == null)
                {
                    NetworkChange.NetworkAvailabilityChanged += OnNetworkChanged;
                }

                _connectivityChanged += value;
            }
            remove
            {
                _connectivityChanged -= value;
                if (_connectivityChanged == null)
                {
                    NetworkChange.NetworkAvailabilityChanged -= OnNetworkChanged;
                }
            }
        }

        private static void OnNetworkChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            _connectivityChanged?.Invoke(null, new ConnectivityChangedEventArgs(NetworkAccess, ConnectionProfiles));
        }

        private static IEnumerable<NetworkInterface> Up() =>
            NetworkInterface.GetAllNetworkInterfaces().Where(x => x.OperationalStatus == OperationalStatus.Up || x.NetworkInterfaceType == NetworkInterfaceType.Loopback);
    }
}
