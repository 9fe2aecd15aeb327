/*
 * Builds in code the view for one group of the pay period confirmation list. It shows a
 * collapsible header with the group title and an expand or collapse icon; its content lists the
 * group's items. Below it comes a second list of the same items, which sits outside the expander,
 * then a thin white divider. The group object is the binding context, and style values come from
 * GetStaticResource.
 */
using Loop.App.Controls;
using Loop.App.Utilities;
using Loop.Presentation.PayPeriodConfirmation;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.PayPeriodConfirmation
{
    public partial class PersonPayPeriodConfirmationPage : BaseContentPage
    {
        /// <summary>
        /// Looks in the page's own resources first, then falls back to the application's resources.
        /// The application indexer throws if the key is in neither, and the callers' casts fail if
        /// a value has another type.
        /// </summary>
        private object GetStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }

        private View CreateGroupedItemView()
        {
            var titleLabel = new Label
            {
                FontFamily = (string)GetStaticResource("InterSemiBold"),
                FontSize = 16,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = (Color)GetStaticResource("DarkTextColor"),
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            titleLabel.SetBinding(Label.TextProperty, "GroupTitle");

            // Watches IsExpanded on the nearest Expander ancestor. While it is true, the icon
            // shows the collapse image; otherwise the trigger's setter is undone and the icon goes
            // back to the expand image set below.
            var expandedTrigger = new DataTrigger(typeof(Image))
            {
                Binding = new Binding("IsExpanded", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(Expander))),
                Value = "True"
            };
            expandedTrigger.Setters.Add(new Setter
            {
                Property = Image.SourceProperty,
                Value = GetStaticResource("CollapseFontImageSource")
            });

            var expandImage = new Image
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Source = (ImageSource)GetStaticResource("ExpandFontImageSource"),
                VerticalOptions = LayoutOptions.Center
            };
            expandImage.Triggers.Add(expandedTrigger);

            var headerRow = new StackLayout
            {
                HeightRequest = 50,
                Margin = new Thickness(10, 0, 0, 0),
                Orientation = StackOrientation.Horizontal
            };
            headerRow.Children.Add(titleLabel);
            headerRow.Children.Add(expandImage);

            var header = new StackLayout
            {
                BackgroundColor = (Color)GetStaticResource("LighterGreyColor"),
                Orientation = StackOrientation.Vertical,
                Spacing = 0
            };
            header.Children.Add(headerRow);

            var contentItems = new StackLayout { Spacing = 0 };
            // Binding to "." uses the group itself as the items source, so the group object must
            // be enumerable.
            contentItems.SetBinding(BindableLayout.ItemsSourceProperty, ".");
            BindableLayout.SetItemTemplate(contentItems, new DataTemplate(CreateGroupContentItemView));

            // Groups start open, so the icon first shows the collapse image.
            var expander = new Expander
            {
                IsExpanded = true,
                Header = header,
                Content = contentItems
            };

            var expanderContainer = new StackLayout
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0)
            };
            expanderContainer.Children.Add(expander);

            // This list is outside the expander, so it stays visible when the group is collapsed.
            var groupItems = new StackLayout();
            groupItems.SetBinding(BindableLayout.ItemsSourceProperty, ".");
            BindableLayout.SetItemTemplate(groupItems, new DataTemplate(CreateGroupItemView));

            var divider = new BoxView
            {
                BackgroundColor = Color.White,
                HeightRequest = 1
            };

            var root = new StackLayout
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                Spacing = 0
            };
            root.Children.Add(expanderContainer);
            root.Children.Add(groupItems);
            root.Children.Add(divider);
            return root;
        }
    }
}
