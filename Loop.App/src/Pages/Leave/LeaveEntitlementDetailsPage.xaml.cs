/*
 * Builds the leave entitlement details page, then hands the view model the scroll view's
 * ScrollToItem so expanded items can be brought into view.
 */
using Loop.App.ViewModels.Leave;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Leave
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LeaveEntitlementDetailsPage : BaseContentPage
    {
        public LeaveEntitlementDetailsPage()
        {
            // The named elements used below exist only after this call.
            InitializeComponent();
            EntitlementDetailsScrollView.ScrollToItemDefined = SetScrollToAction;
            BindableLayout.SetItemTemplate(EpisodesContainer, CreateEpisodeTemplate());
        }

        private void SetScrollToAction()
        {
            // With any other or null BindingContext nothing is wired, and this method does not
            // retry.
            if (BindingContext is LeaveEntitlementDetailsViewModel viewModel)
            {
                viewModel.ItemExpandedScrollAction = EntitlementDetailsScrollView.ScrollToItem;
            }
        }
    }
}
