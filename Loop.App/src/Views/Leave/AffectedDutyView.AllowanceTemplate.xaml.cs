/*
 * Builds, in code, a data template that shows an allowance item as a vertical stack of label rows,
 * each pairing a translated title with a value bound to a property of the item. Four of the five
 * rows bind their visibility, three of them through value converters. A shared row helper styles
 * its labels with resources that are looked up first in this view and then in the application.
 */
using Loop.App.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Leave
{
    public partial class AffectedDutyView : ContentView
    {
        private DataTemplate CreateAllowanceTemplate()
        {
            // The factory runs once for each item the template is applied to, so every item gets
            // its own rows, whose bindings resolve against that item.
            return new DataTemplate(() =>
            {
                var layout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Spacing = 0
                };

                var reasonRow = CreateAllowanceRow("AllowanceReason", "ReasonName");
                // Visibility comes straight from a boolean property on the item, with no
                // converter.
                reasonRow.SetBinding(VisualElement.IsVisibleProperty, "IsReasonSectionVisible");
                layout.Children.Add(reasonRow);

                // The rate row has no visibility binding, so it is shown for every item.
                layout.Children.Add(CreateAllowanceRow("AllowanceRate", "Rate"));

                var workRateRow = CreateAllowanceRow("WorkrateDescription", "WorkRateDescription");
                workRateRow.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("WorkRateDescription", converter: GetResource<IValueConverter>("StringToBooleanConverter")));
                layout.Children.Add(workRateRow);

                var durationRow = CreateAllowanceRow("AllowanceDuration", "Duration");
                durationRow.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("Duration", converter: GetResource<IValueConverter>("FormatTimeDurationToBooleanConverter")));
                layout.Children.Add(durationRow);

                var unitsRow = CreateAllowanceRow("AllowanceUnits", "Units");
                unitsRow.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("Units", converter: GetResource<IValueConverter>("DoubleToBooleanConverter")));
                layout.Children.Add(unitsRow);

                return layout;
            });
        }

        private StackLayout CreateAllowanceRow(string titleKey, string valuePath)
        {
            var row = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };

            var titleLabel = new Label
            {
                Style = GetResource<Style>("ExpandedContentLeftLabelStyle"),
                Text = Translate(titleKey)
            };
            row.Children.Add(titleLabel);

            var valueLabel = new Label
            {
                Style = GetResource<Style>("ExpandedContentRightLabelStyle")
            };
            // The path is resolved against the binding context that the row inherits from the
            // template item.
            valueLabel.SetBinding(Label.TextProperty, valuePath);
            row.Children.Add(valueLabel);

            return row;
        }

        private T GetResource<T>(string key)
        {
            // A key found in the view's own resources shadows an application resource with the
            // same key.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                // The cast throws if the stored resource is of another type.
                return (T)value;
            }

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return (T)value;
            }

            // When neither dictionary has the key, this returns null for the Style and
            // IValueConverter types requested here.
            return default(T);
        }

        private static string Translate(string key)
        {
            // The translation extension is invoked directly, with null as the service provider,
            // and its result is cast to string.
            return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
        }
    }
}
