/*
 * Builds in code the view tree for one group in the page's pay period confirmation list: an
 * expandable header showing the group title, the group's entries as repeated rows, a summary
 * section, and a divider. The entry and summary lists both take their items from the group object
 * itself, so the binding context must be enumerable. Styling values come from LookupResource,
 * which checks the page's resources before the application's.
 */
using Loop.Core.Roster.Models.PersonPayPeriodConfirmations;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.PayPeriodConfirmation
{
    public partial class PersonPayPeriodConfirmationPage : BaseContentPage
    {
        private object LoadGroupTemplate()
        {
            var groupLayout = new StackLayout
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                Spacing = 0
            };

            var expanderLayout = new StackLayout
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0)
            };

            // Groups start open, so the header icon begins in its collapse state.
            var expander = new Expander
            {
                IsExpanded = true
            };

            // The casts on looked-up resources throw at build time if a key holds a value of
            // another type.
            var header = new StackLayout
            {
                BackgroundColor = (Color)LookupResource("LighterGreyColor"),
                Orientation = StackOrientation.Vertical,
                Spacing = 0
            };

            var headerRow = new StackLayout
            {
                HeightRequest = 50,
                Margin = new Thickness(10, 0, 0, 0),
                Orientation = StackOrientation.Horizontal
            };

            var titleLabel = new Label
            {
                FontFamily = (string)LookupResource("InterSemiBold"),
                FontSize = 16,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = (Color)LookupResource("DarkTextColor"),
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // The label shows the group's GroupTitle, so the binding context must expose that
            // property.
            titleLabel.SetBinding(Label.TextProperty, nameof(GroupedItem.GroupTitle));
            headerRow.Children.Add(titleLabel);

            var expandIcon = new Image
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Source = (ImageSource)LookupResource("ExpandFontImageSource"),
                VerticalOptions = LayoutOptions.Center
            };

            // The trigger compares its Value with IsExpanded on the nearest ancestor Expander; on
            // a match the icon shows the collapse image, otherwise the expand image set above
            // stays.
            var expandedTrigger = new DataTrigger(typeof(Image))
            {
                Binding = new Binding(
                    nameof(Expander.IsExpanded),
                    source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(Expander))),
                Value = "True"
            };
            expandedTrigger.Setters.Add(new Setter
            {
                Property = Image.SourceProperty,
                Value = LookupResource("CollapseFontImageSource")
            });
            expandIcon.Triggers.Add(expandedTrigger);
            headerRow.Children.Add(expandIcon);

            header.Children.Add(headerRow);
            expander.Header = header;

            var entriesLayout = new StackLayout
            {
                Spacing = 0
            };
            // Binding to "." makes the group itself the items source, and each element becomes a
            // row from LoadGroupEntryTemplate.
            entriesLayout.SetBinding(BindableLayout.ItemsSourceProperty, ".");
            BindableLayout.SetItemTemplate(entriesLayout, new DataTemplate(LoadGroupEntryTemplate));
            expander.Content = entriesLayout;

            expanderLayout.Children.Add(expander);
            groupLayout.Children.Add(expanderLayout);

            var summaryLayout = new StackLayout();
            // Same source as the entries, so LoadGroupSummaryTemplate is applied once per element
            // of the group, below the expander and always visible.
            summaryLayout.SetBinding(BindableLayout.ItemsSourceProperty, ".");
            BindableLayout.SetItemTemplate(summaryLayout, new DataTemplate(LoadGroupSummaryTemplate));
            groupLayout.Children.Add(summaryLayout);

            // A one-unit white line closes each group.
            var divider = new BoxView
            {
                BackgroundColor = Color.White,
                HeightRequest = 1
            };
            groupLayout.Children.Add(divider);

            return groupLayout;
        }

        private object LookupResource(string key)
        {
            // Page resources win when present; otherwise the application dictionary's indexer is
            // used, so a key missing there as well fails rather than yielding null.
            return Resources != null && Resources.TryGetValue(key, out var value)
                ? value
                : Application.Current.Resources[key];
        }
    }
}
