/*
 * Forwards IMap calls to the static Xamarin.Essentials Map class. The six overloads name a
 * destination as a Location, a coordinate pair or a Placemark, each with or without
 * MapLaunchOptions.
 */
using Xamarin.Essentials;
using Map = Xamarin.Essentials.Map;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Loop.Framework.Essentials.Implementations
{
    public class MapImplementation : IMap
    {
        [Preserve(Conditional = true)]
        public MapImplementation() { }

        Task IMap.OpenAsync(Location location)
            => Map.OpenAsync(location);
        /// <summary>
        /// The overloads without options call the library's shorter overloads directly rather than
        /// building default MapLaunchOptions here.
        /// </summary>
        Task IMap.OpenAsync(Location location, MapLaunchOptions options)
            => Map.OpenAsync(location, options);
        Task IMap.OpenAsync(double latitude, double longitude)
            => Map.OpenAsync(latitude, longitude);
        Task IMap.OpenAsync(double latitude, double longitude, MapLaunchOptions options)
            => Map.OpenAsync(latitude, longitude, options);
        Task IMap.OpenAsync(Placemark placemark)
            => Map.OpenAsync(placemark);
        Task IMap.OpenAsync(Placemark placemark, MapLaunchOptions options)
            => Map.OpenAsync(placemark, options);
    }
}
