using System.Linq;
using Loop.Framework.AppModel;
using Loop.Framework.Core.Navigation;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Loop.Framework.Popups
{
    /// <summary>
    /// A popup closed by a tap on its background is closed without the navigation service: this
    /// leaves and destroys it, and navigates back to the popup or page now on top.
    /// </summary>
    public class BackgroundPopupDismissalBehavior : Behavior<PopupPage>
    {
        private readonly IPopupNavigation _popupNavigation;
        private readonly IApplicationProvider _applicationProvider;

        public BackgroundPopupDismissalBehavior(IPopupNavigation popupNavigation, IApplicationProvider applicationProvider)
        {
            _popupNavigation = popupNavigation;
            _applicationProvider = applicationProvider;
        }

        protected override void OnAttachedTo(PopupPage bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.BackgroundClicked += OnBackgroundClicked;
        }

        protected override void OnDetachingFrom(PopupPage bindable)
        {
            bindable.BackgroundClicked -= OnBackgroundClicked;
            base.OnDetachingFrom(bindable);
        }

        private void OnBackgroundClicked(object sender, System.EventArgs e)
        {
            var popupPage = (PopupPage)sender;
            if (!popupPage.CloseWhenBackgroundIsClicked)
            {
                return;
            }

            var below = _popupNavigation.PopupStack.LastOrDefault(x => x != popupPage) ?? _applicationProvider?.CurrentPage;
            PageUtilities.HandleSystemGoBack(popupPage, below);
        }
    }
}
