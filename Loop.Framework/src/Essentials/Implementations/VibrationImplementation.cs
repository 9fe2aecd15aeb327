/*
 * Forwards IVibration to the static Xamarin.Essentials Vibration class. Vibrate runs with the
 * library's default length or with a length given as a double or a TimeSpan, and Cancel stops it.
 */
using System;
using Xamarin.Essentials;
using Vibration = Xamarin.Essentials.Vibration;
using Xamarin.Forms.Internals;

namespace Loop.Framework.Essentials.Implementations
{
    public class VibrationImplementation : IVibration
    {
        [Preserve(Conditional = true)]
        public VibrationImplementation() { }

        void IVibration.Vibrate() => Vibration.Vibrate();
        void IVibration.Vibrate(double duration) => Vibration.Vibrate(duration);
        void IVibration.Vibrate(TimeSpan duration) => Vibration.Vibrate(duration);
        void IVibration.Cancel() => Vibration.Cancel();
    }
}
