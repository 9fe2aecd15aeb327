/*
 * Orientation checks on Xamarin.Essentials DisplayInfo; a square display, where width equals
 * height, counts as portrait.
 */
using Xamarin.Essentials;

namespace Loop.App.Utilities
{
    public static class EssentialsExtensions
    {
        public static bool IsLandscape(this DisplayInfo displayInfo) => displayInfo.Width > displayInfo.Height;

        public static bool IsPortrait(this DisplayInfo displayInfo) => !displayInfo.IsLandscape();
    }
}
