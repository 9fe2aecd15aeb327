/*
 * Opens a map at a place given three ways, as a Location, a latitude and longitude pair or a
 * Placemark, each with or without MapLaunchOptions, for six overloads.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Loop.Framework.Essentials
{
    /// <summary>
    /// Injectable form of the Xamarin.Essentials Map API.
    /// </summary>
    public interface IMap
    {
        Task OpenAsync(Location location);
        Task OpenAsync(Location location, MapLaunchOptions options);
        Task OpenAsync(double latitude, double longitude);
        Task OpenAsync(double latitude, double longitude, MapLaunchOptions options);
        Task OpenAsync(Placemark placemark);
        Task OpenAsync(Placemark placemark, MapLaunchOptions options);
    }
}
