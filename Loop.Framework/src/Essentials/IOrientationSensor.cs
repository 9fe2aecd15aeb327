using System;
using Xamarin.Essentials;

namespace Loop.Framework.Essentials
{
    /// <summary>
    /// Injectable form of the Xamarin.Essentials OrientationSensor API.
    /// </summary>
    public interface IOrientationSensor
    {
        void Start(SensorSpeed sensorSpeed);
        void Stop();
        event EventHandler<OrientationSensorChangedEventArgs> ReadingChanged;
        bool IsMonitoring { get; }
    }
}
