/*
 * Base map links for each platform; a destination address is appended after the daddr= key.
 */
namespace Loop.App.Utilities
{
    public static class MapsDirectionsHelper
    {
        public static string AndroidNativeMapUrl => "http://maps.google.com/?daddr=";

        public static string IosNativeMapUrl => "http://maps.apple.com/?daddr=";
    }
}
