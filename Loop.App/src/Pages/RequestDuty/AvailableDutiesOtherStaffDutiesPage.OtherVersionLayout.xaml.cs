/*
 * Builds the page's whole view tree in code and binds each control to its view model through
 * property paths made from nameof, so the bindings resolve against the page's BindingContext. A
 * header row holds a back button with the posting and unit names, followed by a tab strip, a week
 * label and a day label. Below it, two pull-to-refresh lists share one grid cell, and view model
 * flags decide which list and which empty-state label are visible. Both lists use the same refresh
 * command and the same IsRefreshing flag.
 */
using Loop.App.Controls;
using Loop.App.ViewModels.RequestDuty;
using Loop.App.ViewModels.RequestDuty.Abstractions;
using Loop.Core.Roster.Models.RequestDuty;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.RequestDuty
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AvailableDutiesOtherStaffDutiesPage : BaseContentPage, IRequestDutyScrollActions
    {
        #region Properties

        /// <summary>
        /// A fixed string, unlike the page Title, which follows the bound posting name.
        /// </summary>
        public override string Name => "Available Duties / Other Staff Duties";

        #endregion

        #region Layout

        /// <summary>
        /// Assigns DutiesTabs and the two collection views to members rather than locals, so the
        /// rest of the class can reach them after layout. Until BindingContext is an
        /// AvailableDutiesOtherStaffDutiesViewModel, every binding here resolves to nothing.
        /// </summary>
        private void InitializeLayout()
        {
            var postingNameLabel = new Label();
            // A nested path: if RequestDutyRosterInformation is null, the label stays blank
            // instead of failing.
            postingNameLabel.SetBinding(Label.TextProperty, nameof(AvailableDutiesOtherStaffDutiesViewModel.RequestDutyRosterInformation) + "." + nameof(RequestDutyRosterInformation.PostingName));

            var unitNameLabel = new Label();
            unitNameLabel.SetBinding(Label.TextProperty, nameof(AvailableDutiesOtherStaffDutiesViewModel.RequestDutyRosterInformation) + "." + nameof(RequestDutyRosterInformation.UnitName));

            // The page title repeats the posting name by binding to the same path as
            // postingNameLabel.
            this.SetBinding(TitleProperty, nameof(AvailableDutiesOtherStaffDutiesViewModel.RequestDutyRosterInformation) + "." + nameof(RequestDutyRosterInformation.PostingName));

            var backButton = new Button();
            backButton.SetBinding(Button.CommandProperty, nameof(AvailableDutiesOtherStaffDutiesViewModel.BaseUnconditionalNavigateBackCommand));

            DutiesTabs = new ObservableCollectionBasedTabbedNavigation();
            // The path ends in .Count, so the tab count follows the size of Tabs, but it only
            // updates when Tabs raises a change notification for Count.
            DutiesTabs.SetBinding(ObservableCollectionBasedTabbedNavigation.TabCountProperty, nameof(AvailableDutiesOtherStaffDutiesViewModel.Tabs) + ".Count");
            // TwoWay makes a tab tap write back to SelectedTab, and a view model change to
            // SelectedTab moves the tab strip.
            DutiesTabs.SetBinding(ObservableCollectionBasedTabbedNavigation.SelectedTabProperty, nameof(AvailableDutiesOtherStaffDutiesViewModel.SelectedTab), BindingMode.TwoWay);
            DutiesTabs.SetBinding(ObservableCollectionBasedTabbedNavigation.TabsProperty, nameof(AvailableDutiesOtherStaffDutiesViewModel.Tabs));

            var weekLabel = new Label();
            weekLabel.SetBinding(Label.TextProperty, nameof(AvailableDutiesOtherStaffDutiesViewModel.Week));

            var dayDateLabel = new Label();
            dayDateLabel.SetBinding(Label.TextProperty, nameof(AvailableDutiesOtherStaffDutiesViewModel.DayDate));

            // Available duties
            var availableDutiesRefreshView = new RefreshView();
            availableDutiesRefreshView.SetBinding(RefreshView.CommandProperty, nameof(AvailableDutiesOtherStaffDutiesViewModel.RefreshCommand));
            // TwoWay lets a pull gesture set IsRefreshing to true, and the view model clears it to
            // stop the spinner.
            availableDutiesRefreshView.SetBinding(RefreshView.IsRefreshingProperty, nameof(AvailableDutiesOtherStaffDutiesViewModel.IsRefreshing), BindingMode.TwoWay);
            availableDutiesRefreshView.SetBinding(IsVisibleProperty, nameof(AvailableDutiesOtherStaffDutiesViewModel.IsAvailableDutiesVisible));

            // With IsGrouped set, each item in AvailableDuties must itself be an enumerable group
            // of duties.
            AvailableDutiesCollectionView = new CollectionView { IsGrouped = true };
            AvailableDutiesCollectionView.SetBinding(ItemsView.ItemsSourceProperty, nameof(AvailableDutiesOtherStaffDutiesViewModel.AvailableDuties));

            var availableDutiesEmptyLabel = new Label { Text = "No available duties", HorizontalTextAlignment = TextAlignment.Center };
            availableDutiesEmptyLabel.SetBinding(IsVisibleProperty, nameof(AvailableDutiesOtherStaffDutiesViewModel.IsAvailableDutiesEmpty));

            // The list and its empty label share one cell, so the label overlays the list whenever
            // IsAvailableDutiesEmpty is true.
            availableDutiesRefreshView.Content = new Grid
            {
                Children = { AvailableDutiesCollectionView, availableDutiesEmptyLabel }
            };

            // Other staff duties
            var otherStaffDutiesRefreshView = new RefreshView();
            otherStaffDutiesRefreshView.SetBinding(RefreshView.CommandProperty, nameof(AvailableDutiesOtherStaffDutiesViewModel.RefreshCommand));
            // Shares IsRefreshing with the first refresh view, so refreshing either list shows the
            // spinner state on both.
            otherStaffDutiesRefreshView.SetBinding(RefreshView.IsRefreshingProperty, nameof(AvailableDutiesOtherStaffDutiesViewModel.IsRefreshing), BindingMode.TwoWay);
            otherStaffDutiesRefreshView.SetBinding(IsVisibleProperty, nameof(AvailableDutiesOtherStaffDutiesViewModel.IsOtherStaffsDutiesVisible));

            OtherStaffDutiesCollectionView = new CollectionView { IsGrouped = true };
            OtherStaffDutiesCollectionView.SetBinding(ItemsView.ItemsSourceProperty, nameof(AvailableDutiesOtherStaffDutiesViewModel.OtherStaffsDuties));

            var otherStaffDutiesEmptyLabel = new Label { Text = "No other staff duties", HorizontalTextAlignment = TextAlignment.Center };
            otherStaffDutiesEmptyLabel.SetBinding(IsVisibleProperty, nameof(AvailableDutiesOtherStaffDutiesViewModel.IsOtherStaffDutiesEmpty));

            otherStaffDutiesRefreshView.Content = new Grid
            {
                Children = { OtherStaffDutiesCollectionView, otherStaffDutiesEmptyLabel }
            };

            // Both refresh views sit in the same cell. Only their IsVisible bindings keep them
            // apart, and if both flags are true, the later child draws on top.
            var contentGrid = new Grid
            {
                Children = { availableDutiesRefreshView, otherStaffDutiesRefreshView }
            };

            var layout = new StackLayout
            {
                Children =
                {
                    new StackLayout
                    {
                        // Lays the back button beside the posting and unit names, which stack
                        // vertically.
                        Orientation = StackOrientation.Horizontal,
                        Children = { backButton, new StackLayout { Children = { postingNameLabel, unitNameLabel } } }
                    },
                    DutiesTabs,
                    weekLabel,
                    dayDateLabel
                }
            };

            // The Auto row sizes to the header and the Star row gives the lists the remaining
            // height. The header goes into row 0 by default, and contentGrid is added afterwards
            // at column 0, row 1 through a cast, which holds because Content was just set to a
            // Grid.
            Content = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                },
                Children = { layout }
            };

            ((Grid)Content).Children.Add(contentGrid, 0, 1);
        }

        #endregion
    }
}
