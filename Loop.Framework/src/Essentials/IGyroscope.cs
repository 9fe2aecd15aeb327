using System;
using Xamarin.Essentials;

namespace Loop.Framework.Essentials
{
    /// <summary>
    /// Injectable form of the Xamarin.Essentials Gyroscope API.
    /// </summary>
    public interface IGyroscope
    {
        void Start(SensorSpeed sensorSpeed);
        void Stop();
        event EventHandler<GyroscopeChangedEventArgs> ReadingChanged;
        bool IsMonitoring { get; }
    }
}
