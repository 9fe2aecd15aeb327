/*
 * Builds the row template for a list of leave episodes and resolves the styling it needs from page
 * or application resources. Each row is a swipe view whose right-hand red remove button is
 * revealed by swiping, with an episode view as its content. Commands bind to the page's view
 * model, while visibility and enabled state bind to the row's LeaveEntitlementEpisodeModel.
 */
using Loop.App.ViewModels.Leave;
using Loop.App.Views.Leave;
using Loop.Core.Roster.Models.Leave;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Leave
{
    public partial class LeaveEntitlementDetailsPage : BaseContentPage
    {
        private DataTemplate CreateEpisodeTemplate()
        {
            // The factory runs for each rendered row, so every row gets its own views, and
            // bindings without an explicit source resolve against that row's episode model.
            return new DataTemplate(() =>
            {
                var removeLabel = new Label
                {
                    FontFamily = (string)FindResource("AllocateIconsRegular"),
                    FontSize = 24d,
                    HorizontalOptions = LayoutOptions.Center,
                    Text = "\uE872",
                    TextColor = Color.White,
                    VerticalOptions = LayoutOptions.Center
                };

                var removeGrid = new Grid
                {
                    BackgroundColor = (Color)FindResource("RemoveBackgroundRed")
                };
                removeGrid.Children.Add(removeLabel);

                var removeItem = new SwipeItemView
                {
                    WidthRequest = 85d,
                    Content = removeGrid
                };
                // The source is the page, so the command comes from the page's view model rather
                // than the row, and the "." parameter passes the row's own episode model to
                // identify what to remove.
                removeItem.SetBinding(SwipeItemView.CommandProperty, new Binding("BindingContext.RemoveEpisodeCommand", source: this));
                removeItem.SetBinding(SwipeItemView.CommandParameterProperty, new Binding("."));
                // The remove action is offered only for episodes whose IsRequested is true.
                removeItem.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(LeaveEntitlementEpisodeModel.IsRequested)));

                // Reveal leaves the button fixed behind the sliding content, and Close snaps the
                // row shut once the button is tapped.
                var rightItems = new SwipeItems
                {
                    Mode = SwipeMode.Reveal,
                    SwipeBehaviorOnInvoked = SwipeBehaviorOnInvoked.Close
                };
                rightItems.Add(removeItem);

                var episodeView = new LeaveEpisodeView();
                // The inner view receives the same page-level commands, so removal and warning
                // selection can also start from inside the row.
                episodeView.SetBinding(LeaveEpisodeView.RemoveEpisodeCommandProperty, new Binding("BindingContext.RemoveEpisodeCommand", source: this));
                episodeView.SetBinding(LeaveEpisodeView.SelectWarningsCommandProperty, new Binding("BindingContext.SelectWarningsCommand", source: this));

                var swipeView = new SwipeView
                {
                    RightItems = rightItems,
                    Content = episodeView
                };
                // Swiping is disabled while a row is expanded: IsExpanded true becomes IsEnabled
                // false through the inverse converter.
                swipeView.SetBinding(VisualElement.IsEnabledProperty, new Binding(
                    nameof(LeaveEntitlementEpisodeModel.IsExpanded),
                    converter: (IValueConverter)FindResource("InverseBoolConverter")));

                return swipeView;
            });
        }

        private object FindResource(string key)
        {
            // Page resources are searched first, so a page key shadows an application key with the
            // same name.
            if (!(Resources != null && Resources.TryGetValue(key, out var value)))
                value = Application.Current.Resources[key];
            // A per-platform value (the fonts) gives this platform's, as it does in XAML.
            return value is OnPlatform<string> font ? (string)font : value;
        }
    }
}
