/*
 * Routes IGeolocation calls to the static Xamarin.Essentials Geolocation class. The four location
 * overloads differ only in how much of the request the caller specifies, and each returns the
 * library's task unchanged.
 */
using System.Threading;
using Xamarin.Essentials;
using Geolocation = Xamarin.Essentials.Geolocation;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Loop.Framework.Essentials.Implementations
{
    public class GeolocationImplementation : IGeolocation
    {
        [Preserve(Conditional = true)]
        public GeolocationImplementation() { }

        Task<Location> IGeolocation.GetLastKnownLocationAsync()
            => Geolocation.GetLastKnownLocationAsync();
        Task<Location> IGeolocation.GetLocationAsync()
            => Geolocation.GetLocationAsync();
        Task<Location> IGeolocation.GetLocationAsync(GeolocationRequest request)
            => Geolocation.GetLocationAsync(request);
        /// <summary>
        /// The token is handed to the library call unchanged, and this wrapper adds no timeout or
        /// cancellation of its own.
        /// </summary>
        Task<Location> IGeolocation.GetLocationAsync(GeolocationRequest request, CancellationToken cancelToken)
            => Geolocation.GetLocationAsync(request, cancelToken);
    }
}
