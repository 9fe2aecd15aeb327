/*
 * Wraps the static Xamarin.Essentials OrientationSensor behind IOrientationSensor. Start takes the
 * reading rate, ReadingChanged delivers readings and Stop ends them, all acting on one sensor
 * shared by every instance of this class.
 */
using System;
using Xamarin.Essentials;
using OrientationSensor = Xamarin.Essentials.OrientationSensor;
using Xamarin.Forms.Internals;

namespace Loop.Framework.Essentials.Implementations
{
    public class OrientationSensorImplementation : IOrientationSensor
    {
        [Preserve(Conditional = true)]
        public OrientationSensorImplementation() { }

        void IOrientationSensor.Start(SensorSpeed sensorSpeed) => OrientationSensor.Start(sensorSpeed);
        void IOrientationSensor.Stop() => OrientationSensor.Stop();
        /// <summary>
        /// Handlers are added to the library's static event directly, and no copy of the delegate
        /// list is kept here.
        /// </summary>
        event EventHandler<OrientationSensorChangedEventArgs> IOrientationSensor.ReadingChanged
        {
            add => OrientationSensor.ReadingChanged += value;
            remove => OrientationSensor.ReadingChanged -= value;
        }
        bool IOrientationSensor.IsMonitoring => OrientationSensor.IsMonitoring;
    }
}
