/*
 * Builds, in code, the template for each allowance item as a vertical stack of caption/value rows.
 * Each caption is a translated resource text, and each value label is bound to a property of the
 * allowance item. The reason, duration and units rows are hidden by bindings. Styles and
 * converters come from FindResource, which searches this view, then its ancestors, then the
 * application.
 */
using Loop.App.Utilities;
using Loop.Core.Roster.Models.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Roster.Duties.PersonalRoster {
    public partial class AssignedDutyView : ContentView {
        private DataTemplate CreateAllowanceTemplate() {
            // The factory runs once per displayed item, so every item gets new rows and new
            // resource lookups.
            return new DataTemplate(() => {
                var allowanceLayout = new StackLayout {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Spacing = 0
                };

                var reasonRow = CreateAllowanceRow("AllowanceReason", nameof(AllowanceModel.ReasonName));
                reasonRow.SetBinding(VisualElement.IsVisibleProperty, nameof(AllowanceModel.IsReasonSectionVisible));
                allowanceLayout.Children.Add(reasonRow);

                var rateRow = CreateAllowanceRow("AllowanceRate", nameof(AllowanceModel.Rate));
                allowanceLayout.Children.Add(rateRow);

                var durationRow = CreateAllowanceRow("AllowanceDuration", nameof(AllowanceModel.ValueString));
                // The row shows ValueString, but its visibility comes from Duration through the
                // converter.
                durationRow.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding(nameof(AllowanceModel.Duration),
                        converter: FindResource("FormatTimeDurationToBooleanConverter") as IValueConverter));
                allowanceLayout.Children.Add(durationRow);

                var unitsRow = CreateAllowanceRow("AllowanceUnits", nameof(AllowanceModel.Units));
                // Units drives both the row's text and, through the converter, whether the row is
                // shown.
                unitsRow.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding(nameof(AllowanceModel.Units),
                        converter: FindResource("DecimalToBooleanConverter") as IValueConverter));
                allowanceLayout.Children.Add(unitsRow);

                return allowanceLayout;
            });
        }

        private StackLayout CreateAllowanceRow(string captionKey, string valuePath) {
            var row = new StackLayout {
                Orientation = StackOrientation.Horizontal
            };

            var captionLabel = new Label {
                Style = FindResource("ExpandedContentLeftLabelStyle") as Style,
                Text = Translate(captionKey)
            };
            row.Children.Add(captionLabel);

            var valueLabel = new Label {
                Style = FindResource("ExpandedContentRightLabelStyle") as Style
            };
            // The path is resolved against the item's BindingContext, so it must name an allowance
            // property.
            valueLabel.SetBinding(Label.TextProperty, valuePath);
            row.Children.Add(valueLabel);

            return row;
        }

        private static string Translate(string key) {
            // ProvideValue is called with no service provider, and its result is cast to string.
            return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
        }

        private object FindResource(string key) {
            // Walks up the parent chain, so the nearest element defining the key wins.
            for (Element element = this; element != null; element = element.Parent) {
                if (element is VisualElement visualElement && visualElement.Resources.TryGetValue(key, out var value)) {
                    return value;
                }
            }

            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var applicationValue)) {
                return applicationValue;
            }

            // A missing key gives null, which leaves the default style or a binding with no
            // converter.
            return null;
        }
    }
}
