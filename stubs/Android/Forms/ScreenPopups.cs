// The text screen's popups (Rg.Plugins.Popup): the top popup shows over everything but dialogs.
namespace Xamarin.Forms.Platform.Android
{
    public static partial class Screen
    {
        private static Page TopPopup() => null;

        private static bool PopupBack() => false;
    }
}
