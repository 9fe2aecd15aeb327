/*
 * Lets the roster view model scroll this page's available-duties list to its end. When the binding
 * context is a BaseRosterViewModel, the page registers itself as that model's scroll handler, and
 * ScrollToBottom then scrolls to the last item of the last group.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Controls;
using Loop.App.ViewModels.RequestDuty.Abstractions;
using Loop.App.ViewModels.Roster;
using Loop.Core.Roster.Models.RequestDuty;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.RequestDuty
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AvailableDutiesOtherStaffDutiesPage : BaseContentPage, IRequestDutyScrollActions
    {
        /// <summary>
        /// Pause applied only on Android before scrolling.
        /// </summary>
        private readonly TimeSpan delayDuration = TimeSpan.FromMilliseconds(DelayMilliseconds);
        private const int DelayMilliseconds = 200;

        public AvailableDutiesOtherStaffDutiesPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Other binding context types get no scroll handler.
            if (BindingContext is BaseRosterViewModel vm)
                vm.RequestDutyScrollActions = this;
        }

        public async void ScrollToBottom()
        {
            // The scroll is queued on the UI thread, so the method returns before it happens.
            Device.BeginInvokeOnMainThread(async () =>
            {
                var lastPeriodAvailableDuties =
                    AvailableDutiesCollectionView.ItemsSource.Cast<GroupedPeriodAvailableDuties>().LastOrDefault();

                // With no groups, or an empty last group, this is null and is still passed to
                // ScrollTo.
                var lastItemInCollectionView = lastPeriodAvailableDuties?.LastOrDefault();

                if (Device.RuntimePlatform == Device.Android)
                    await Task.Delay(delayDuration);

                AvailableDutiesCollectionView.ScrollTo(lastItemInCollectionView,
                    position: ScrollToPosition.End);
            });
        }
    }
}
