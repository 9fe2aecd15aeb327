/*
 * Builds the page's view tree in code, binding each control by name to view-model members, whose
 * visibility flags switch between the call-out and on-call filter rows and grouped lists.
 */
using Loop.App.ViewModels.CallOuts;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Timesheets;
using Loop.Framework;
using Loop.Framework.Core.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.CallOuts
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CallOutsPage : BaseContentPage
    {
        private BaseContentPage Self;
        private Frame FrameContainer;

        public CallOutsPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each binding resolves against the page's BindingContext, which this method never sets.
        /// </summary>
        private void InitializeComponent()
        {
            Self = this;

            var backButton = new Button();
            backButton.SetBinding(Button.CommandProperty, nameof(CallOutsViewModel.BaseNavigateBackCommand));

            var tabsPicker = new Picker();
            tabsPicker.SetBinding(Picker.SelectedIndexProperty, nameof(CallOutsViewModel.SelectedTab));
            tabsPicker.SetBinding(Picker.ItemsSourceProperty, nameof(CallOutsViewModel.Tabs));

            var monthLabel = new Label();
            var monthTap = new TapGestureRecognizer();
            monthTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(CallOutsViewModel.SelectMonthCommand));
            monthLabel.GestureRecognizers.Add(monthTap);
            monthLabel.SetBinding(Label.TextProperty, "SelectedMonth.FullName");

            var yearLabel = new Label();
            var yearTap = new TapGestureRecognizer();
            yearTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(CallOutsViewModel.SelectYearCommand));
            yearLabel.GestureRecognizers.Add(yearTap);
            yearLabel.SetBinding(Label.TextProperty, "SelectedYear.Title");

            var onCallFilters = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { monthLabel, yearLabel }
            };
            onCallFilters.SetBinding(IsVisibleProperty, nameof(CallOutsViewModel.IsOnCallDutiesVisible));

            var postingLabel = new Label();
            var postingTap = new TapGestureRecognizer();
            postingTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(CallOutsViewModel.SelectPostingCommand));
            postingTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            postingLabel.GestureRecognizers.Add(postingTap);
            postingLabel.SetBinding(Label.TextProperty, "SelectedPosting.PostTitle");

            var postingWeekLabel = new Label();
            var postingWeekTap = new TapGestureRecognizer();
            postingWeekTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(CallOutsViewModel.SelectPostingWeeksCommand));
            postingWeekLabel.GestureRecognizers.Add(postingWeekTap);
            postingWeekLabel.SetBinding(Label.TextProperty, nameof(CallOutsViewModel.SelectedPostingWeek));

            var callOutFilters = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { postingLabel, postingWeekLabel }
            };
            callOutFilters.SetBinding(IsVisibleProperty, nameof(CallOutsViewModel.IsCallOutsVisible));

            FrameContainer = new Frame
            {
                Content = new StackLayout
                {
                    Children = { onCallFilters, callOutFilters }
                }
            };

            var callOutsList = new CollectionView { IsGrouped = true };
            callOutsList.SetBinding(ItemsView.ItemsSourceProperty, nameof(CallOutsViewModel.GroupedCallOuts));

            var callOutsRefresh = new RefreshView { Content = callOutsList };
            callOutsRefresh.SetBinding(RefreshView.CommandProperty, nameof(CallOutsViewModel.RefreshCommand));
            callOutsRefresh.SetBinding(RefreshView.IsRefreshingProperty, nameof(CallOutsViewModel.IsRefreshing));
            callOutsRefresh.SetBinding(IsVisibleProperty, nameof(CallOutsViewModel.IsCallOutsVisible));

            var callOutsEmpty = new Label();
            callOutsEmpty.SetBinding(IsVisibleProperty, nameof(CallOutsViewModel.IsCallOutsEmpty));

            var onCallList = new CollectionView { IsGrouped = true };
            onCallList.SetBinding(ItemsView.ItemsSourceProperty, nameof(CallOutsViewModel.GroupedOnCallDuties));

            var onCallRefresh = new RefreshView { Content = onCallList };
            onCallRefresh.SetBinding(RefreshView.CommandProperty, nameof(CallOutsViewModel.RefreshCommand));
            onCallRefresh.SetBinding(RefreshView.IsRefreshingProperty, nameof(CallOutsViewModel.IsRefreshing));
            onCallRefresh.SetBinding(IsVisibleProperty, nameof(CallOutsViewModel.IsOnCallDutiesVisible));

            var onCallsEmpty = new Label();
            onCallsEmpty.SetBinding(IsVisibleProperty, nameof(CallOutsViewModel.IsOnCallsEmpty));

            Content = new StackLayout
            {
                Children =
                {
                    backButton,
                    tabsPicker,
                    FrameContainer,
                    callOutsRefresh,
                    callOutsEmpty,
                    onCallRefresh,
                    onCallsEmpty
                }
            };
        }
    }
}
