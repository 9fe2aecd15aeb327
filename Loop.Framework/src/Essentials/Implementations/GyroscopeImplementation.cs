/*
 * Exposes the static Xamarin.Essentials Gyroscope through IGyroscope. Start and Stop control the
 * one shared sensor, and readings arrive through ReadingChanged, whose handlers are stored on the
 * static event rather than on this instance.
 */
using System;
using Xamarin.Essentials;
using Gyroscope = Xamarin.Essentials.Gyroscope;
using Xamarin.Forms.Internals;

namespace Loop.Framework.Essentials.Implementations
{
    public class GyroscopeImplementation : IGyroscope
    {
        [Preserve(Conditional = true)]
        public GyroscopeImplementation() { }

        void IGyroscope.Start(SensorSpeed sensorSpeed) => Gyroscope.Start(sensorSpeed);
        void IGyroscope.Stop() => Gyroscope.Stop();
        /// <summary>
        /// Because add and remove write to the static event, a handler stays subscribed after this
        /// object is dropped, until it is removed.
        /// </summary>
        event EventHandler<GyroscopeChangedEventArgs> IGyroscope.ReadingChanged
        {
            add => Gyroscope.ReadingChanged += value;
            remove => Gyroscope.ReadingChanged -= value;
        }
        bool IGyroscope.IsMonitoring => Gyroscope.IsMonitoring;
    }
}
