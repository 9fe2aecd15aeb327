/*
 * Builds the view for one grouped roster day: a date header, an empty-state panel and a duty view,
 * stacked with no spacing. The header binds to fields of the day item. The panel and the duty view
 * both bind their visibility to the item's RosterItem, through a converter and its inverse.
 * Converters and the text colour come from FindResource.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Loop.App.Utilities;
using Loop.App.Views.Common;
using Loop.App.Views.Roster;
using Loop.App.Views.Roster.Duties.PersonalRoster;

namespace Loop.App.Pages.PayPeriodConfirmation {
    public partial class PersonPayPeriodConfirmationsRosterPage : BaseContentPage {

        private sealed partial class AssignedGroupedDutyTemplate {

            internal object LoadDataTemplate() {
                var assignedGroupedDuty = new StackLayout();
                INameScope nameScope = new NameScope();
                NameScope.SetNameScope(assignedGroupedDuty, nameScope);
                // The root is registered under its own name in a fresh name scope, so each built
                // template carries its own scope.
                nameScope.RegisterName("AssignedGroupedDuty", assignedGroupedDuty);
                // A StyleId set earlier is kept.
                if (assignedGroupedDuty.StyleId == null)
                    assignedGroupedDuty.StyleId = "AssignedGroupedDuty";
                assignedGroupedDuty.Spacing = 0d;

                var header = new RosterDateHeaderView();
                header.SetBinding(RosterDateHeaderView.TitleProperty, "Title");
                header.SetBinding(RosterDateHeaderView.IsHolidayProperty, "IsHoliday");
                // One flag drives both the title's visibility and the whole header's visibility.
                header.SetBinding(RosterDateHeaderView.IsTitleVisibleProperty, "IsHeaderVisible");
                header.SetBinding(VisualElement.IsVisibleProperty, "IsHeaderVisible");
                header.SetBinding(RosterDateHeaderView.SubTitleProperty, "SubTitle");
                assignedGroupedDuty.Children.Add(header);

                var emptyLayout = new StackLayout {
                    BackgroundColor = Color.White,
                    HeightRequest = 70d,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                // The source is the root and the path goes through its BindingContext, so this
                // follows the day item that the root is bound to.
                emptyLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding(
                    "BindingContext.RosterItem",
                    converter: (IValueConverter)FindResource("InverseObjectToBoolConverter"),
                    source: assignedGroupedDuty));

                var emptyLabel = new Label {
                    Margin = new Thickness(20d, 5d, 0d, 5d)
                };
                var translate = new TranslateExtension { Text = "NoRosteredItems" };
                // The translation is resolved once, when the template is built, and is not rebound
                // afterwards.
                emptyLabel.Text = (string)((IMarkupExtension)translate).ProvideValue(null);
                emptyLabel.TextColor = (Color)FindResource("DarkTextColor");
                emptyLabel.VerticalOptions = LayoutOptions.FillAndExpand;
                emptyLabel.VerticalTextAlignment = TextAlignment.Center;
                emptyLayout.Children.Add(emptyLabel);
                assignedGroupedDuty.Children.Add(emptyLayout);

                var assignedDutyView = new AssignedDutyView();
                assignedDutyView.ActionButtonsVisible = false;
                // This view's BindingContext becomes RosterItem itself, so its visibility binding
                // below uses the root as its source and resolves the path from the day item.
                assignedDutyView.SetBinding(BindableObject.BindingContextProperty, "RosterItem");
                assignedDutyView.SetBinding(VisualElement.IsVisibleProperty, new Binding(
                    "BindingContext.RosterItem",
                    converter: (IValueConverter)FindResource("ObjectToBoolConverter"),
                    source: assignedGroupedDuty));
                assignedGroupedDuty.Children.Add(assignedDutyView);

                return assignedGroupedDuty;
            }

            /// <summary>
            /// Returns the value from the first element in parentValues that is a VisualElement
            /// holding the key. If none holds it, the key is read from the application's resources.
            /// </summary>
            private object FindResource(string key) {
                foreach (var parent in parentValues) {
                    if (parent is VisualElement element && element.Resources.TryGetValue(key, out var value))
                        return value;
                }
                return Application.Current.Resources[key];
            }
        }
    }
}
