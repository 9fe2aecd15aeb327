// Stand-in for Rg.Plugins.Popup (not served here): the platform entry points of the popup stack.
using System;
using System.Linq;
using Rg.Plugins.Popup.Services;

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        /// <summary>
        /// Nothing to set up on this machine; kept for the platform start that calls it.
        /// </summary>
        public static void Init(object context = null)
        {
        }

        /// <summary>
        /// The device's back button: the top popup handles it, else it is closed. Returns false,
        /// after calling backPressedHandler, when no popup is open.
        /// </summary>
        public static bool SendBackPressed(Action backPressedHandler = null)
        {
            var page = PopupNavigation.Instance.PopupStack.LastOrDefault();
            if (page == null)
            {
                backPressedHandler?.Invoke();
                return false;
            }

            if (!page.SendBackButtonPressed())
            {
                PopupNavigation.Instance.RemovePageAsync(page);
            }

            return true;
        }
    }
}
