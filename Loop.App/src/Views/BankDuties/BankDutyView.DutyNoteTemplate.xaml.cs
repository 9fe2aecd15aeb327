/*
 * Builds, in code, the item template for duty notes. Each note shows its user, its creation time
 * passed through a localizing converter, and its text capped at ten lines, stacked vertically.
 * Styles, fonts and colours come from FindResource, which checks the view's resources before the
 * application's.
 */
using Loop.Core.Roster.Models.Duties;
using Xamarin.Forms;

namespace Loop.App.Views.BankDuties
{
    public partial class BankDutyView : global::Xamarin.Forms.ContentView
    {
        private global::Xamarin.Forms.DataTemplate CreateDutyNoteTemplate()
        {
            // The factory runs once per displayed item, so each note gets its own labels and
            // bindings.
            return new global::Xamarin.Forms.DataTemplate(() =>
            {
                var userLabel = new Label
                {
                    FontSize = 12,
                    Style = (Style)FindResource("BoldLabelStyle")
                };
                userLabel.SetBinding(Label.TextProperty, new Binding(nameof(DutyNote.DisplayUser)));

                var createdLabel = new Label
                {
                    FontFamily = (string)FindResource("InterRegular"),
                    FontSize = 12
                };
                createdLabel.SetBinding(Label.TextProperty, new Binding(nameof(DutyNote.Created), converter: (IValueConverter)FindResource("LocalizedDateTimeConverter")));
                // This key must resolve, because unboxing a null result to Color throws.
                createdLabel.TextColor = (Color)FindResource("DarkGreyText");

                var textLabel = new Label
                {
                    FontSize = 14,
                    MaxLines = 10,
                    Style = (Style)FindResource("RegularLabelStyle")
                };
                textLabel.SetBinding(Label.TextProperty, new Binding(nameof(DutyNote.Text)));

                return new StackLayout
                {
                    Spacing = 3,
                    Children = { userLabel, createdLabel, textLabel }
                };
            });
        }

        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                // A per-platform value (the fonts) gives this platform's, as it does in XAML.
                return value is OnPlatform<string> font ? (string)font : value;
            }

            // Reference-type casts of this null leave the style or font unset.
            return null;
        }
    }
}
