/*
 * Xamarin.Forms page that shows swap requests under two tabs, sent and received. When its binding
 * context becomes a SwapRequestsViewModel, it hands itself to that view model as the scroll
 * handler, so the view model can ask it to scroll the baskets list to a given basket. It also
 * exposes a bindable HasLineSeparator flag.
 */
using Loop.App.Resources;
using Loop.Core.Roster.Models.Swaps;
using Loop.Presentation.Swaps.SwapRequests;
using Loop.Presentation.Swaps.SwapRequests.Abstractions;
using Loop.App.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Swaps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SwapRequestsPage : BaseContentPage, ISwapRequestsScrollActions
    {
        /// <summary>
        /// Defaults to true and binds one-way.
        /// </summary>
        public static readonly BindableProperty HasLineSeparatorProperty =
        BindableProperty.Create(nameof(HasLineSeparator), typeof(bool), typeof(SwapRequestsPage), true, BindingMode.OneWay);

        public SwapRequestsPage()
        {
            InitializeComponent();

            // Tab order follows this list: sent requests first, then received.
            SwapRequestsTabs.TabList = new System.Collections.Generic.List<string>()
            {
                AppResources.SentRequests,
                AppResources.ReceivedRequests
            };
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Other binding context types leave the page unregistered, so no scroll requests reach
            // it.
            if (BindingContext is SwapRequestsViewModel viewModel)
            {
                viewModel.SwapRequestsScrollActions = this;
            }
        }
        #region ISwapRequestsScrollActions implementation
        public void ScrollToItem(Basket basket)
        {
            // The scroll is queued onto the main thread, so it runs there whichever thread calls
            // this method.
            Device.BeginInvokeOnMainThread(() =>
            {
                BasketsCollectionView.ScrollTo(basket);
            });
        }
        #endregion

        #region ShiftsBindableProperties
        public bool HasLineSeparator
        {
            get => (bool)GetValue(HasLineSeparatorProperty);
            set => SetValue(HasLineSeparatorProperty, value);
        }
        #endregion
    }
}
