/*
 * Builds the call-out group template in code: a vertical stack holding a date header, a
 * placeholder row with a "no items" label, and a call-out view. Data flows from the group item set
 * as the stack's binding context, except for the add command, which comes from the page. The
 * placeholder and the call-out view both read the stack's BindingContext.RosterItem, through
 * converters named as opposites, to decide their visibility. Brushes, colours and converters come
 * from FindResource, which looks in the page's resources first and then in the application's.
 */
using Loop.App.Utilities;
using Loop.App.Views.CallOuts;
using Loop.App.Views.Roster;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.CallOuts
{
    public partial class CallOutsPage : BaseContentPage
    {
        private object LoadDataTemplate()
        {
            var groupedCallOuts = new StackLayout()
            {
                StyleId = "GroupedCallOuts",
                Spacing = 0,
            };
            var nameScope = new NameScope();
            NameScope.SetNameScope(groupedCallOuts, nameScope);
            ((INameScope)nameScope).RegisterName("GroupedCallOuts", groupedCallOuts);

            var header = new RosterDateHeaderView();
            header.SetBinding(RosterDateHeaderView.TitleProperty, new Binding("Title", converter: (IValueConverter)FindResource("LocalizedLongDateWithDayConverter")));
            // With the page as source, the command comes from the page's view model rather than
            // from the group item.
            header.SetBinding(RosterDateHeaderView.AddCallOutCommandProperty, new Binding("BindingContext.AddCallOutCommand", source: this));
            header.SetValue(RosterDateHeaderView.IsCallOutProperty, true);
            header.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsAssignmentInFutureEnabled"));
            header.SetBinding(RosterDateHeaderView.IsTitleVisibleProperty, new Binding("IsHeaderVisible"));
            header.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsHeaderVisible"));
            header.SubTitleSpan1 = Translate("Week");
            header.SetBinding(RosterDateHeaderView.SubTitleSpan2Property, new Binding("SubTitle"));
            groupedCallOuts.Children.Add(header);

            var noItemsLayout = new StackLayout()
            {
                BackgroundColor = Color.White,
                HeightRequest = 70,
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };
            // Using the stack as the source ties visibility to the group item's RosterItem, read
            // through the inverse converter.
            noItemsLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("BindingContext.RosterItem", converter: (IValueConverter)FindResource("InverseObjectToBoolConverter"), source: groupedCallOuts));

            var noItemsLabel = new Label()
            {
                Margin = new Thickness(0, 5, 0, 5),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = Translate("NoRosteredItems"),
                TextColor = (Color)FindResource("DarkTextColor"),
                VerticalOptions = LayoutOptions.FillAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
            };
            noItemsLayout.Children.Add(noItemsLabel);
            groupedCallOuts.Children.Add(noItemsLayout);

            var callOutView = new CallOutView();
            // The call-out view's own bindings then resolve against RosterItem rather than against
            // the whole group.
            callOutView.SetBinding(BindableObject.BindingContextProperty, new Binding("RosterItem"));
            callOutView.SetBinding(VisualElement.IsVisibleProperty, new Binding("BindingContext.RosterItem", converter: (IValueConverter)FindResource("ObjectToBoolConverter"), source: groupedCallOuts));
            groupedCallOuts.Children.Add(callOutView);

            return groupedCallOuts;
        }

        private static string Translate(string text)
        {
            // ProvideValue is called with a null service provider, and its result is cast to
            // string.
            return (string)((IMarkupExtension)new TranslateExtension { Text = text }).ProvideValue(null);
        }

        private object FindResource(string key)
        {
            // Page resources win. When Resources is null or lacks the key, the lookup falls to the
            // application dictionary, whose indexer throws for a missing key.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            return Application.Current.Resources[key];
        }
    }
}
