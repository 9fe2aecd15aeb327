// Stand-in for Xamarin.Essentials (the device API): motion sensors. This machine has none, so a
// sensor can be started and stopped but never reports a reading.
using System;
using System.Numerics;

namespace Xamarin.Essentials
{
    public enum SensorSpeed
    {
        Default,
        UI,
        Game,
        Fastest
    }

    public class GyroscopeChangedEventArgs : EventArgs
    {
        public Vector3 AngularVelocity { get; set; }
    }

    public class MagnetometerChangedEventArgs : EventArgs
    {
        public Vector3 MagneticField { get; set; }
    }

    public class OrientationSensorChangedEventArgs : EventArgs
    {
        public Quaternion Orientation { get; set; }
    }

    public static class Gyroscope
    {
        public static event EventHandler<GyroscopeChangedEventArgs> ReadingChanged;

        public static bool IsMonitoring { get; private set; }

        /// <summary>
        /// Calling Start again while already monitoring just leaves the flag set in this stub,
        /// whereas Xamarin.Essentials throws an InvalidOperationException.
        /// </summary>
        public static void Start(SensorSpeed sensorSpeed) => IsMonitoring = true;

        public static void Stop() => IsMonitoring = false;
    }

    public static class Magnetometer
    {
        public static event EventHandler<MagnetometerChangedEventArgs> ReadingChanged;

        public static bool IsMonitoring { get; private set; }

        public static void Start(SensorSpeed sensorSpeed) => IsMonitoring = true;

        public static void Stop() => IsMonitoring = false;
    }

    public static class OrientationSensor
    {
        public static event EventHandler<OrientationSensorChangedEventArgs> ReadingChanged;

        public static bool IsMonitoring { get; private set; }

        public static void Start(SensorSpeed sensorSpeed) => IsMonitoring = true;

        public static void Stop() => IsMonitoring = false;
    }
}
