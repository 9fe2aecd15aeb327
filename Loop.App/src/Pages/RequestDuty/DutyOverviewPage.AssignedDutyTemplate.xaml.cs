/*
 * Builds in code the item template for the duty overview list: each item becomes a vertical stack
 * holding a date header, an assigned-duty view and a request button, all bound to properties of
 * the item. Converters and styles come through FindResource, which checks the page's resources
 * before the application's. The button's command comes from the element named "Self" rather than
 * from the item.
 */
using Loop.App.Utilities;
using Loop.App.Views.Roster;
using Loop.App.Views.Roster.Duties.PersonalRoster;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.RequestDuty
{
    public partial class DutyOverviewPage : BaseContentPage
    {
        private DataTemplate LoadDataTemplate()
            => new DataTemplate(() =>
            {
                var assignedGroupedDuty = new StackLayout
                {
                    StyleId = "AssignedGroupedDuty",
                    Spacing = 0
                };

                var header = new RosterDateHeaderView();
                header.SetBinding(RosterDateHeaderView.IsTitleVisibleProperty, new Binding("IsHeaderVisible"));
                header.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsHeaderVisible"));
                // The "Week" text is translated once, when each item is created, and is not bound,
                // so it does not follow later changes.
                header.SubTitleSpan1 = (string)((IMarkupExtension)new TranslateExtension { Text = "Week" }).ProvideValue(null);
                header.SetBinding(RosterDateHeaderView.SubTitleSpan2Property, new Binding("SubTitle"));
                header.SetBinding(RosterDateHeaderView.TitleProperty, new Binding("Title", converter: (IValueConverter)FindResource("LocalizedLongDateWithDayConverter")));
                assignedGroupedDuty.Children.Add(header);

                var assignedDuty = new AssignedDutyView();
                assignedDuty.SetBinding(BindableObject.BindingContextProperty, new Binding("RosterItem"));
                // Visibility is read through the stack's BindingContext because this view's own
                // context is RosterItem itself.
                assignedDuty.SetBinding(VisualElement.IsVisibleProperty, new Binding("BindingContext.RosterItem", converter: (IValueConverter)FindResource("ObjectToBoolConverter"), source: assignedGroupedDuty));
                assignedGroupedDuty.Children.Add(assignedDuty);

                var requestButton = new Button();
                // The command comes from the BindingContext of the element named "Self", and "."
                // passes the whole item as the parameter.
                requestButton.SetBinding(Button.CommandProperty, new Binding("BindingContext.RequestSelectedDutyCommand", source: FindByName("Self")));
                requestButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
                requestButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsFooterVisible"));
                requestButton.Style = (Style)FindResource("RequestDutyButton");
                assignedGroupedDuty.Children.Add(requestButton);

                return assignedGroupedDuty;
            });

        private object FindResource(string key)
        {
            // A key missing from both dictionaries makes the application indexer throw.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }
    }
}
