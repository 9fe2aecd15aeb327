// Stand-in for Xamarin.Essentials (the device API): location. This machine has no position fix and
// no geocoder: a location request answers with nothing and a lookup finds nothing.
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class Location
    {
        public Location()
        {
        }

        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }

    public class Placemark
    {
        public Location Location { get; set; }

        public string CountryName { get; set; }

        public string PostalCode { get; set; }

        public string Locality { get; set; }

        public string Thoroughfare { get; set; }
    }

    public class GeolocationRequest
    {
    }

    public static class Geolocation
    {
        /// <summary>
        /// Always null, where the library returns the last cached fix if the device has one.
        /// </summary>
        public static Task<Location> GetLastKnownLocationAsync() => Task.FromResult<Location>(null);

        public static Task<Location> GetLocationAsync() => GetLocationAsync(new GeolocationRequest(), CancellationToken.None);

        public static Task<Location> GetLocationAsync(GeolocationRequest request) => GetLocationAsync(request, CancellationToken.None);

        public static Task<Location> GetLocationAsync(GeolocationRequest request, CancellationToken cancelToken)
        {
            AppData.Print("location requested: none");
            return Task.FromResult<Location>(null);
        }
    }

    public static class Geocoding
    {
        public static Task<IEnumerable<Placemark>> GetPlacemarksAsync(Location location) =>
            GetPlacemarksAsync(location.Latitude, location.Longitude);

        /// <summary>
        /// Always empty, with no lookup, unlike the library, which asks the platform geocoder.
        /// </summary>
        public static Task<IEnumerable<Placemark>> GetPlacemarksAsync(double latitude, double longitude) =>
            Task.FromResult(Enumerable.Empty<Placemark>());

        public static Task<IEnumerable<Location>> GetLocationsAsync(string address) =>
            Task.FromResult(Enumerable.Empty<Location>());
    }
}
