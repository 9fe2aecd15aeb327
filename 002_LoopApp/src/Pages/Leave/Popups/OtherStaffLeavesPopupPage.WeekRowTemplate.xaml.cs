using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Loop.App.Pages.Leave.Popups
{
    public partial class OtherStaffLeavesPopupPage : BasePopupPage
    {
        private sealed partial class cev
        {
            /// <summary>
            /// Builds one week row per item; the returned StackLayout's BindingContext is the week
            /// item, so every plain binding below resolves against that item.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var stacklytXaml = new StackLayout();
                // A fresh name scope per row keeps each templated row's names separate from other
                // rows.
                NameScope.SetNameScope(stacklytXaml, new NameScope());
                stacklytXaml.Orientation = StackOrientation.Horizontal;
                stacklytXaml.Padding = new Thickness(15, 1);

                var tapgr = new TapGestureRecognizer();
                // The command lives on the page's binding context, not on the row item, so the
                // binding is sourced from the element named "Self" found through parentValues; if
                // that name is not found the source is null.
                tapgr.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.WeekSelectedCommand", source: FindReference("Self")));
                // Binding "." passes the whole week item to the command.
                tapgr.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                tapgr.NumberOfTapsRequired = 1;
                stacklytXaml.GestureRecognizers.Add(tapgr);

                // Value is the string "True", which the trigger converts before comparing with the
                // bound IsSelected value.
                var datatrigger = new DataTrigger(typeof(StackLayout)) { Binding = new Binding("IsSelected"), Value = "True" };
                var setter = new Setter
                {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = Resource("RowSelectedLightBlue")
                };
                datatrigger.Setters.Add(setter);
                stacklytXaml.Triggers.Add(datatrigger);

                // A second trigger is needed so a row turns white again when IsSelected goes
                // false.
                var datatrigger1 = new DataTrigger(typeof(StackLayout)) { Binding = new Binding("IsSelected"), Value = "False" };
                var setter1 = new Setter
                {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = Resource("WhiteColor")
                };
                datatrigger1.Setters.Add(setter1);
                stacklytXaml.Triggers.Add(datatrigger1);

                var frame = new Frame();
                // The converter receives the whole item, so the badge colour can depend on more
                // than one property.
                frame.SetBinding(VisualElement.BackgroundColorProperty, new Binding(".", converter: Resource("LeaveSummaryToColorConverter") as IValueConverter));
                Grid.SetColumn(frame, 0);
                frame.Style = Resource("ValueFrame") as Style;

                var label = new Label();
                label.Style = Resource("PercentLabelStyle") as Style;
                label.SetBinding(Label.TextProperty, new Binding("PercentString"));
                label.SetBinding(Label.TextColorProperty, new Binding(".", converter: Resource("LeaveSummaryToTextColorConverter") as IValueConverter));
                frame.Content = label;
                stacklytXaml.Children.Add(frame);

                var label1 = new Label();
                Grid.SetColumn(label1, 1);
                label1.Style = Resource("ValueLabel") as Style;
                label1.SetBinding(Label.TextProperty, new Binding("Date", converter: Resource("LocalizedLongDateConverter") as IValueConverter));
                stacklytXaml.Children.Add(label1);
                return stacklytXaml;
            }

            object FindReference(string name)
            {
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
                    if (value is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var resource))
                        return resource;
                }
                var appResources = Application.Current?.Resources;
                return appResources != null && appResources.TryGetValue(key, out var appResource) ? appResource : null;
            }
        }
    }
}
