using Xamarin.Essentials;

namespace Loop.Framework.Essentials
{
    /// <summary>
    /// Injectable form of the Xamarin.Essentials HapticFeedback API.
    /// </summary>
    public interface IHapticFeedback
    {
        void Perform(HapticFeedbackType type);
    }
}
