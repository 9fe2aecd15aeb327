/*
 * Builds, in code, the row view for one leave-summary week: a horizontal StackLayout that passes
 * its bound item to a page-level WeekSelectedCommand when tapped, takes its background from the
 * item's IsSelected, and shows a colored percentage frame beside a localized long date.
 * LoadDataTemplate creates the views. FindReference and Resource look up named elements and
 * resources by walking the parentValues field in order, and Resource falls back to application
 * resources.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Loop.App.Pages.Leave.Popups
{
    public partial class OtherStaffLeavesPopupPage : BasePopupPage
    {
        private sealed partial class LeaveSummaryTemplate
        {
            internal object LoadDataTemplate()
            {
                var weekRow = new StackLayout();
                // Giving each row its own name scope keeps names registered inside one row from
                // clashing with other rows or with the page.
                NameScope.SetNameScope(weekRow, new NameScope());
                weekRow.Orientation = StackOrientation.Horizontal;
                weekRow.Padding = new Thickness(15, 1);

                var tap = new TapGestureRecognizer();
                // The command comes from the binding context of the element named "Self", found
                // through enclosing name scopes, not from the row's item, while the parameter
                // binds to the item itself.
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.WeekSelectedCommand", source: FindReference("Self")));
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                tap.NumberOfTapsRequired = 1;
                weekRow.GestureRecognizers.Add(tap);

                var selectedTrigger = new DataTrigger(typeof(StackLayout)) { Binding = new Binding("IsSelected"), Value = "True" };
                var selectedSetter = new Setter
                {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = Resource("RowSelectedLightBlue")
                };
                selectedTrigger.Setters.Add(selectedSetter);
                weekRow.Triggers.Add(selectedTrigger);

                // A second trigger sets white explicitly for False instead of leaving the row's
                // default background in place.
                var unselectedTrigger = new DataTrigger(typeof(StackLayout)) { Binding = new Binding("IsSelected"), Value = "False" };
                var unselectedSetter = new Setter
                {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = Resource("WhiteColor")
                };
                unselectedTrigger.Setters.Add(unselectedSetter);
                weekRow.Triggers.Add(unselectedTrigger);

                var frame = new Frame();
                // Binding to "." hands the whole item to the converter, so the color can depend on
                // more than one of its values.
                frame.SetBinding(VisualElement.BackgroundColorProperty, new Binding(".", converter: Resource("LeaveSummaryToColorConverter") as IValueConverter));
                Grid.SetColumn(frame, 0);
                frame.Style = Resource("ValueFrame") as Style;

                var percentLabel = new Label();
                percentLabel.Style = Resource("PercentLabelStyle") as Style;
                percentLabel.SetBinding(Label.TextProperty, new Binding("PercentString"));
                percentLabel.SetBinding(Label.TextColorProperty, new Binding(".", converter: Resource("LeaveSummaryToTextColorConverter") as IValueConverter));
                frame.Content = percentLabel;
                weekRow.Children.Add(frame);

                var dateLabel = new Label();
                Grid.SetColumn(dateLabel, 1);
                dateLabel.Style = Resource("ValueLabel") as Style;
                dateLabel.SetBinding(Label.TextProperty, new Binding("Date", converter: Resource("LocalizedLongDateConverter") as IValueConverter));
                weekRow.Children.Add(dateLabel);
                return weekRow;
            }

            object FindReference(string name)
            {
                // The first match in parentValues order wins, and null comes back if no scope
                // holds the name.
                foreach (var value in parentValues)
                {
                    if (value is BindableObject bindable && NameScope.GetNameScope(bindable) is INameScope scope)
                    {
                        var found = scope.FindByName(name);
                        if (found != null)
                            return found;
                    }
                }
                return null;
            }

            object Resource(string key)
            {
                foreach (var value in parentValues)
                {
                    // Nearer elements' resources win over outer ones. A key found nowhere, or no
                    // current Application, yields null, which the "as" casts in LoadDataTemplate
                    // pass on as a null style or converter.
                    if (value is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var resource))
                        return resource;
                }
                var appResources = Application.Current?.Resources;
                return appResources != null && appResources.TryGetValue(key, out var appResource) ? appResource : null;
            }
        }
    }
}
