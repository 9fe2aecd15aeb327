/*
 * Builds a data template that shows one duty note as a vertical stack of three labels bound to the
 * item's DisplayUser, Created and Text properties. The factory lambda runs each time the template
 * creates content, so each item gets its own controls. Styles, fonts, colors and the converter are
 * looked up in Application.Current.Resources at that point, and a missing key throws there.
 */
using Xamarin.Forms;

namespace Loop.App.Views.Roster.Duties.PersonalRoster
{
    public partial class AssignedDutyView : ContentView
    {
        internal static DataTemplate CreateDutyNoteTemplate()
        {
            return new DataTemplate(() =>
            {
                var stackLayout = new StackLayout()
                {
                    Spacing = 3
                };

                var label = new Label()
                {
                    FontSize = 12,
                    Style = (Style)Application.Current.Resources["BoldLabelStyle"]
                };

                label.SetBinding(Label.TextProperty, new Binding
                {
                    Path = "DisplayUser"
                });

                stackLayout.Children.Add(label);
                // The label variable is reused, so each label must be added to the stack before
                // the variable is reassigned.
                label = new Label()
                {
                    FontFamily = (OnPlatform<string>)Application.Current.Resources["InterRegular"],
                    FontSize = 12,
                    TextColor = (Color)Application.Current.Resources["DarkGreyText"]
                };

                // The stored Created value is passed through the shared converter, which decides
                // how the date is shown.
                label.SetBinding(Label.TextProperty, new Binding
                {
                    Path = "Created",
                    Converter = (IValueConverter)Application.Current.Resources["LocalizedDateTimeConverter"]
                });

                stackLayout.Children.Add(label);
                // The note body is capped at ten lines, so longer notes do not grow the item
                // without limit.
                label = new Label()
                {
                    FontSize = 14,
                    MaxLines = 10,
                    Style = (Style)Application.Current.Resources["RegularLabelStyle"]
                };
                label.SetBinding(Label.TextProperty, new Binding
                {
                    Path = "Text"
                });

                stackLayout.Children.Add(label);
                return stackLayout;
            });
        }
    }
}
