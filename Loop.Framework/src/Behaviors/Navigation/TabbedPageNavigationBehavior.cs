/*
 * Keeps the page navigation hooks in step with tab switches. The behaviour remembers the selected
 * tab. On each change it calls OnNavigatedFrom for the tab that was left and OnNavigatedTo for the
 * new tab, with one shared NavigationParameters instance.
 */
using Loop.Framework.Core.Navigation;
using Xamarin.Forms;

namespace Loop.Framework.Behaviors.Navigation
{
    /// <summary>
    /// When another tab is selected, the tab left is navigated from and the tab selected is
    /// navigated to.
    /// </summary>
    public class TabbedPageNavigationBehavior : Behavior<TabbedPage>
    {
        private Page _currentTab;

        protected override void OnAttachedTo(TabbedPage bindable)
        {
            base.OnAttachedTo(bindable);
            // Starts from the tab selected at attach time, so the first switch has a tab to leave.
            _currentTab = bindable.CurrentPage;
            bindable.CurrentPageChanged += OnCurrentPageChanged;
        }

        protected override void OnDetachingFrom(TabbedPage bindable)
        {
            bindable.CurrentPageChanged -= OnCurrentPageChanged;
            base.OnDetachingFrom(bindable);
        }

        private void OnCurrentPageChanged(object sender, System.EventArgs e)
        {
            var selectedTab = ((TabbedPage)sender).CurrentPage;
            var parameters = new NavigationParameters();
            // The tab that was left goes through GetDisplayedPage, while the selected tab is
            // passed as it is.
            PageUtilities.OnNavigatedFrom(PageUtilities.GetDisplayedPage(_currentTab), parameters);
            PageUtilities.OnNavigatedTo(selectedTab, parameters);
            // Remembered so that the next change knows which tab was left.
            _currentTab = selectedTab;
        }
    }
}
