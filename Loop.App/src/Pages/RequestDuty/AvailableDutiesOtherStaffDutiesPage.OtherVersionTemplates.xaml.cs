/*
 * Sets up a page listing available duties and other staff duties: it builds the list's data
 * templates in code and scrolls the duty tab view back to its origin on request. The constructor
 * loads the XAML, then hands both named child views to the view model. Date group headers are
 * built from a separator box, a bound title label and a separator line, styled from looked-up
 * resources.
 */
using System;
using System.Threading.Tasks;
using Loop.App.Translation;
using Loop.App.Utilities.Constants;
using Loop.App.ViewModels.RequestDuty;
using Loop.App.ViewModels.RequestDuty.Abstractions;
using Loop.App.Views.Common;
using Loop.App.Views.Roster.Duties;
using Loop.Presentation.Events.Handlers;
using Xamarin.CommunityToolkit.Behaviors;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.RequestDuty
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AvailableDutiesOtherStaffDutiesPage : BaseContentPage, IRequestDutyScrollActions
    {
        #region Constructors

        public AvailableDutiesOtherStaffDutiesPage()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because the named child views only exist once
            // the XAML is loaded.
            ViewModel.Init(ChildAvailableDuties, ChildOtherStaffDuties);
        }

        #endregion

        #region Data Templates

        /// <summary>
        /// Each read of these properties creates a new DataTemplate, whose factory builds a fresh
        /// view for every group or item.
        /// </summary>
        private DataTemplate DateGroupHeaderTemplate => new DataTemplate(CreateDateGroupHeaderView);

        private DataTemplate AvailableDutyTemplate => new DataTemplate(() => new AvailableDutyView());

        private DataTemplate OtherStaffDutyTemplate => new DataTemplate(() => new OtherStaffDutyView());

        private object CreateDateGroupHeaderView()
        {
            var separatorBoxView = new BoxView
            {
                StyleId = "SeparatorBoxView",
                BackgroundColor = FindResource<Color>("FilterButtonColor"),
                HeightRequest = 8d
            };

            var titleLabel = new Label
            {
                BackgroundColor = FindResource<Color>("WhiteColor"),
                FontFamily = FindResource<string>("InterSemiBold"),
                FontSize = 14d,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(12d),
                TextColor = FindResource<Color>("DarkTextColor")
            };
            // Binds to the Title of the header's binding context, which is the group object.
            titleLabel.SetBinding(Label.TextProperty, "Title");

            var headerLayout = new StackLayout
            {
                Spacing = 0d
            };
            headerLayout.Children.Add(separatorBoxView);
            headerLayout.Children.Add(titleLabel);
            headerLayout.Children.Add(new ListSeparatorLineView());

            return headerLayout;
        }

        /// <summary>
        /// Page resources take precedence. Otherwise the application dictionary's indexer is used,
        /// which throws for a missing key, and the cast throws if the value is not a T.
        /// </summary>
        private T FindResource<T>(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return (T)value;
            }

            return (T)Application.Current.Resources[key];
        }

        #endregion

        #region Events Handling

        #region IRequestDutyScrollActions implementation

        public Task ScrollViewToTopAsync()
        {
            // Scrolls to point (0, 0), animated, and returns the task so callers can await it.
            return DutyTabView.ScrollToAsync(new Point(0, 0), ScrollToPosition.Center, true);
        }

        #endregion

        private void DutyCountTypeChanged(object sender, EventArgs e)
        {
            // The task is discarded, so the handler does not wait for the scroll and does not
            // observe its failures.
            _ = DutyTabView.ScrollToAsync(new Point(0, 0), ScrollToPosition.Start, true);
        }

        #endregion
    }
}
