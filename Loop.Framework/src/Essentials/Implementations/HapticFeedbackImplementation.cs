/*
 * Forwards IHapticFeedback.Perform to the static Xamarin.Essentials HapticFeedback class and
 * passes the requested feedback type unchanged. The class holds no state, so all instances behave
 * the same.
 */
using Xamarin.Essentials;
using HapticFeedback = Xamarin.Essentials.HapticFeedback;
using Xamarin.Forms.Internals;

namespace Loop.Framework.Essentials.Implementations
{
    public class HapticFeedbackImplementation : IHapticFeedback
    {
        [Preserve(Conditional = true)]
        public HapticFeedbackImplementation() { }

        void IHapticFeedback.Perform(HapticFeedbackType type) => HapticFeedback.Perform(type);
    }
}
