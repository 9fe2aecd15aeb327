/*
 * Builds the item template for duty notes, where each note becomes a vertical stack of labels
 * bound to its user, creation time and text. Styles, font and colour are looked up first on this
 * view, then on the application.
 */
using Loop.Core.Roster.Models.Duties;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Leave
{
    public partial class AffectedDutyView : ContentView
    {
        private DataTemplate CreateDutyNoteTemplate ()
        {
            // The factory runs once per item, so each note gets its own labels, bound against that
            // item's binding context.
            return new DataTemplate (() =>
            {
                var userLabel = new Label
                {
                    FontSize = 12,
                    Style = FindResource ("BoldLabelStyle") as Style
                };
                userLabel.SetBinding (Label.TextProperty, nameof (DutyNote.DisplayUser));

                var createdLabel = new Label
                {
                    FontFamily = FindResource ("InterRegular") as string,
                    FontSize = 12
                };
                createdLabel.SetBinding (Label.TextProperty, nameof (DutyNote.Created));
                // The colour is applied only when the key exists and holds a Color, so otherwise
                // the default text colour stays.
                if (FindResource ("DarkGreyText") is Color darkGrey)
                {
                    createdLabel.TextColor = darkGrey;
                }

                var textLabel = new Label
                {
                    FontSize = 14,
                    MaxLines = 10,
                    Style = FindResource ("RegularLabelStyle") as Style
                };
                textLabel.SetBinding (Label.TextProperty, nameof (DutyNote.Text));

                return new StackLayout
                {
                    Spacing = 3,
                    Children = { userLabel, createdLabel, textLabel }
                };
            });
        }

        /// <summary>
        /// Returns null when neither dictionary has the key, which the `as` casts above turn into
        /// no style or font.
        /// </summary>
        private object FindResource (string key)
        {
            if (Resources != null && Resources.TryGetValue (key, out var value))
            {
                return value;
            }

            var appResources = Application.Current?.Resources;
            if (appResources != null && appResources.TryGetValue (key, out value))
            {
                // A per-platform value (the fonts) gives this platform's, as it does in XAML.
                return value is OnPlatform<string> font ? (string)font : value;
            }

            return null;
        }
    }
}
