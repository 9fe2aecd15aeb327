/*
 * Builds, in code, the data template for one group on the pay period confirmation page. The group
 * object is the binding context: its GroupTitle fills a header, and the object itself is the items
 * source for two lists. The first list sits inside a collapsible expander and uses the
 * expanded-item template. The second sits below it, always visible, and uses the plain item
 * template. A thin separator follows. Colours and images come from GetStaticResource, which checks
 * the page's resources before the application's.
 */
using Loop.App.Services;
using Loop.App.Views.Common;
using Loop.Core.Roster.Models.PersonPayPeriodConfirmations;
using Loop.Presentation.PayPeriodConfirmation;
using Loop.Presentation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Expander = Xamarin.CommunityToolkit.UI.Views.Expander;

namespace Loop.App.Pages.PayPeriodConfirmation
{
    public partial class PersonPayPeriodConfirmationPage : BaseContentPage
    {
        public PersonPayPeriodConfirmationPage()
        {
            // Loads the XAML half of this partial page.
            InitializeComponent();
        }

        private DataTemplate CreateGroupedItemTemplate(DataTemplate expandedItemTemplate, DataTemplate itemTemplate)
        {
            // The factory runs once per templated group, so every group gets its own fresh view
            // tree and no controls are shared between rows.
            return new DataTemplate(() =>
            {
                var groupTitle = new Label
                {
                    FontSize = 16,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    TextColor = GetStaticResource<Color>("DarkTextColor"),
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                groupTitle.SetDynamicResource(Label.FontFamilyProperty, "InterSemiBold");
                groupTitle.SetBinding(Label.TextProperty, nameof(GroupedItem.GroupTitle));

                var expandIcon = new Image
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Source = GetStaticResource<ImageSource>("ExpandFontImageSource"),
                    VerticalOptions = LayoutOptions.Center
                };

                // Binds to IsExpanded on the nearest Expander ancestor. While it is true the icon
                // shows the collapse image; when the trigger stops matching, Image.Source reverts
                // to the expand image.
                var expandedTrigger = new DataTrigger(typeof(Image))
                {
                    Binding = new Binding("IsExpanded", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(Expander))),
                    Value = "True"
                };
                expandedTrigger.Setters.Add(new Setter
                {
                    Property = Image.SourceProperty,
                    Value = GetStaticResource<ImageSource>("CollapseFontImageSource")
                });
                expandIcon.Triggers.Add(expandedTrigger);

                var headerRow = new StackLayout
                {
                    HeightRequest = 50,
                    Margin = new Thickness(10, 0, 0, 0),
                    Orientation = StackOrientation.Horizontal
                };
                headerRow.Children.Add(groupTitle);
                headerRow.Children.Add(expandIcon);

                var header = new StackLayout
                {
                    BackgroundColor = GetStaticResource<Color>("LighterGreyColor"),
                    Orientation = StackOrientation.Vertical,
                    Spacing = 0
                };
                header.Children.Add(headerRow);

                var expandedItems = new StackLayout { Spacing = 0 };
                // Binding to "." uses the group object itself as ItemsSource, so the binding
                // context must be enumerable for any rows to appear.
                expandedItems.SetBinding(BindableLayout.ItemsSourceProperty, ".");
                BindableLayout.SetItemTemplate(expandedItems, expandedItemTemplate);

                // Groups start expanded. Collapsing hides only the expanded-item list; the list
                // added to the container below stays visible.
                var expander = new Expander
                {
                    IsExpanded = true,
                    Header = header,
                    Content = expandedItems
                };

                var expanderContainer = new StackLayout
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(0)
                };
                expanderContainer.Children.Add(expander);

                var items = new StackLayout();
                // Binds the same group again, so each member is rendered a second time with the
                // other template.
                items.SetBinding(BindableLayout.ItemsSourceProperty, ".");
                BindableLayout.SetItemTemplate(items, itemTemplate);

                var separator = new BoxView
                {
                    BackgroundColor = Color.White,
                    HeightRequest = 1
                };

                var container = new StackLayout
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    Spacing = 0
                };
                container.Children.Add(expanderContainer);
                container.Children.Add(items);
                container.Children.Add(separator);
                return container;
            });
        }

        private T GetStaticResource<T>(string key)
        {
            // Resources can be null, so it is checked before lookup. A matching page-level key
            // wins over the application dictionary.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return (T)value;
            // A key missing from the application dictionary makes the indexer throw, and a stored
            // value of another type makes the cast throw.
            return (T)Application.Current.Resources[key];
        }
    }
}
