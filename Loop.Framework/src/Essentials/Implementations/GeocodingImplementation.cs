/*
 * Forwards IGeocoding lookups to the static Xamarin.Essentials Geocoding class. Reverse lookup
 * starts from a Location or raw coordinates, and forward lookup starts from an address text;
 * results pass through untouched.
 */
using System.Collections.Generic;
using Xamarin.Essentials;
using Geocoding = Xamarin.Essentials.Geocoding;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Loop.Framework.Essentials.Implementations
{
    public class GeocodingImplementation : IGeocoding
    {
        [Preserve(Conditional = true)]
        public GeocodingImplementation() { }

        Task<IEnumerable<Placemark>> IGeocoding.GetPlacemarksAsync(Location location)
             => Geocoding.GetPlacemarksAsync(location);
        /// <summary>
        /// Latitude comes before longitude here, matching the static overload it calls.
        /// </summary>
        Task<IEnumerable<Placemark>> IGeocoding.GetPlacemarksAsync(double latitude, double longitude)
             => Geocoding.GetPlacemarksAsync(latitude, longitude);
        Task<IEnumerable<Location>> IGeocoding.GetLocationsAsync(string address)
             => Geocoding.GetLocationsAsync(address);
    }
}
