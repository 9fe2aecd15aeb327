using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Loop.Framework.Essentials
{
    /// <summary>
    /// Injectable form of the Xamarin.Essentials Flashlight API.
    /// </summary>
    public interface IFlashlight
    {
        Task TurnOnAsync();
        Task TurnOffAsync();
    }
}
