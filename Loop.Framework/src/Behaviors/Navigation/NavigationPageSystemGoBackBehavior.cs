using Loop.Framework.Core.Navigation;
using Xamarin.Forms;

namespace Loop.Framework.Behaviors.Navigation
{
    /// <summary>
    /// A page popped by the device's back button, not by the navigation service, is left and
    /// destroyed, and the page now on top is navigated back to.
    /// </summary>
    public class NavigationPageSystemGoBackBehavior : Behavior<NavigationPage>
    {
        protected override void OnAttachedTo(NavigationPage bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.Popped += OnPopped;
        }

        protected override void OnDetachingFrom(NavigationPage bindable)
        {
            bindable.Popped -= OnPopped;
            base.OnDetachingFrom(bindable);
        }

        private static void OnPopped(object sender, NavigationEventArgs e)
        {
            if (PageNavigationService.NavigationSource == PageNavigationSource.DevicePhysicalBack)
            {
                PageUtilities.HandleSystemGoBack(e.Page, PageUtilities.GetDisplayedPage(((NavigationPage)sender).CurrentPage));
            }
        }
    }
}
