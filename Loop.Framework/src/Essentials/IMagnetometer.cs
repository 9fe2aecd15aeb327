using System;
using Xamarin.Essentials;

namespace Loop.Framework.Essentials
{
    /// <summary>
    /// Injectable form of the Xamarin.Essentials Magnetometer API.
    /// </summary>
    public interface IMagnetometer
    {
        void Start(SensorSpeed sensorSpeed);
        void Stop();
        event EventHandler<MagnetometerChangedEventArgs> ReadingChanged;
        bool IsMonitoring { get; }
    }
}
