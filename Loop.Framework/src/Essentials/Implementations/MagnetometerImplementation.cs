/*
 * Presents the static Xamarin.Essentials Magnetometer as an IMagnetometer and forwards start,
 * stop, the reading event and the monitoring flag. IsMonitoring reflects the shared sensor, so a
 * Start made through another instance also shows here.
 */
using System;
using Xamarin.Essentials;
using Magnetometer = Xamarin.Essentials.Magnetometer;
using Xamarin.Forms.Internals;

namespace Loop.Framework.Essentials.Implementations
{
    public class MagnetometerImplementation : IMagnetometer
    {
        [Preserve(Conditional = true)]
        public MagnetometerImplementation() { }

        void IMagnetometer.Start(SensorSpeed sensorSpeed) => Magnetometer.Start(sensorSpeed);
        void IMagnetometer.Stop() => Magnetometer.Stop();
        event EventHandler<MagnetometerChangedEventArgs> IMagnetometer.ReadingChanged
        {
            add => Magnetometer.ReadingChanged += value;
            remove => Magnetometer.ReadingChanged -= value;
        }
        bool IMagnetometer.IsMonitoring => Magnetometer.IsMonitoring;
    }
}
