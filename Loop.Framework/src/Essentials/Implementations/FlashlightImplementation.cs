/*
 * Wraps the static Xamarin.Essentials Flashlight behind IFlashlight. Turning on and off forward
 * directly, and this object keeps no on/off state of its own.
 */
using Xamarin.Essentials;
using Flashlight = Xamarin.Essentials.Flashlight;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Loop.Framework.Essentials.Implementations
{
    public class FlashlightImplementation : IFlashlight
    {
        [Preserve(Conditional = true)]
        public FlashlightImplementation() { }

        Task IFlashlight.TurnOnAsync() => Flashlight.TurnOnAsync();
        Task IFlashlight.TurnOffAsync() => Flashlight.TurnOffAsync();
    }
}
