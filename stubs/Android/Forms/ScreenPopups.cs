// The text screen's popups (Rg.Plugins.Popup): the top popup shows over the pages; the popup
// stack sends its pages' Appearing and Disappearing itself.
using System.Collections.Generic;
using System.Linq;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;

namespace Xamarin.Forms.Platform.Android
{
    public static partial class Screen
    {
        private static PopupPage TopPopup() => PopupNavigation.Instance.PopupStack.LastOrDefault();

        private static void RenderPopup(PopupPage popup, List<Line> lines)
        {
            lines.Add(new Line { Text = "== popup: " + Describe(popup) + " ==" });
            EnablePlatform(popup);
            popup.Layout(new Rectangle(0, 0, Device.Info.ScaledScreenSize.Width, Device.Info.ScaledScreenSize.Height));
            RenderPage(popup, 0, lines);
            lines.Add(new Line { Text = "(outside the popup)", Tap = popup.SendBackgroundClick });
        }
    }
}
