/*
 * Shared animation constants: opacity for the pressed and normal states, duration, pulse count,
 * and a per-platform touch threshold.
 */
using Xamarin.Essentials;

namespace Loop.App.Styling
{
    public static class AnimationConfiguration
    {
        public const bool IsNativeAnimation = false;

        public const int AnimationDuration = 250;
        public const double AnimationPressedOpacity = 0.5;
        public const double AnimationNormalOpacity = 1.0;

        public const int PulseCount = 1;

        /// <summary>
        /// Evaluated on every read: Android gives 0, and every other platform gives 1.
        /// </summary>
        public static int DisallowTouchThreshold => DeviceInfo.Platform == DevicePlatform.Android ? 0 : 1;
    }
}
