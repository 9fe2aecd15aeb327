/*
 * Builds the data template that shows one duty note as a vertical stack of three labels: author,
 * creation time and note text, each bound to a property of the note. Styles, fonts, the grey
 * colour and the date converter are fetched by key through GetStaticResource, which checks this
 * view's own resources before the application's.
 */
using Loop.App.Resources;
using Loop.App.Styling;
using Loop.Core.Roster.Models.Duties;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Roster.Duties.PersonalRoster
{
    public partial class NonEffectiveDutyView : ContentView
    {
        private DataTemplate CreateDutyNoteTemplate()
        {
            // The factory runs once for each rendered note, so every note gets fresh labels and
            // the resource lookups happen then.
            return new DataTemplate(() =>
            {
                var noteLayout = new StackLayout { Spacing = 3 };

                var userLabel = new Label
                {
                    FontSize = 12,
                    Style = (Style)GetStaticResource("BoldLabelStyle"),
                };
                userLabel.SetBinding(Label.TextProperty, nameof(DutyNote.DisplayUser));
                noteLayout.Children.Add(userLabel);

                var createdLabel = new Label
                {
                    FontFamily = (string)GetStaticResource("InterRegular"),
                    FontSize = 12,
                };
                // Created passes through the converter, so the label shows its formatted text
                // rather than the raw value.
                createdLabel.SetBinding(Label.TextProperty, new Binding(
                    nameof(DutyNote.Created),
                    converter: (IValueConverter)GetStaticResource("LocalizedDateTimeConverter")));
                createdLabel.TextColor = (Color)GetStaticResource("DarkGreyText");
                noteLayout.Children.Add(createdLabel);

                // The note text is capped at ten lines.
                var textLabel = new Label
                {
                    FontSize = 14,
                    MaxLines = 10,
                    Style = (Style)GetStaticResource("RegularLabelStyle"),
                };
                textLabel.SetBinding(Label.TextProperty, nameof(DutyNote.Text));
                noteLayout.Children.Add(textLabel);

                return noteLayout;
            });
        }

        private object GetStaticResource(string key)
        {
            // A key in the view's own dictionary wins over an application entry with the same key.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            value = Application.Current.Resources[key];
            // A per-platform value (the fonts) gives this platform's, as it does in XAML.
            return value is OnPlatform<string> font ? (string)font : value;
        }
    }
}
