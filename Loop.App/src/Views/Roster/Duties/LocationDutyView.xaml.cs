/*
 * Builds in code the view for one duty note: a vertical stack of three labels showing the note's
 * user, its created time and its text. All styling comes from application-wide resources, and the
 * labels bind by property name to whatever item the template is applied to.
 */
using Loop.Core.Roster.Models.Duties;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Roster.Duties
{
    public partial class LocationDutyView : ContentView
    {
        private sealed partial class CompiledDutyNoteTemplate
        {
            internal object LoadDataTemplate()
            {
                // Each key read below must exist in the application resources and hold the type it
                // is cast to, or the cast fails.
                ResourceDictionary resources = Application.Current.Resources;

                StackLayout stackLayout = new StackLayout
                {
                    Spacing = 3
                };

                Label userLabel = new Label
                {
                    FontSize = 12,
                    Style = (Style)resources["BoldLabelStyle"]
                };
                userLabel.SetBinding(Label.TextProperty, "DisplayUser");
                stackLayout.Children.Add(userLabel);

                Label createdLabel = new Label
                {
                    FontFamily = (string)resources["InterRegular"],
                    FontSize = 12
                };
                // The converter formats the bound Created value into the displayed text.
                createdLabel.SetBinding(Label.TextProperty, new Binding("Created", converter: (IValueConverter)resources["LocalizedDateTimeConverter"]));
                createdLabel.TextColor = (Color)resources["DarkGreyText"];
                stackLayout.Children.Add(createdLabel);

                // MaxLines caps long notes at ten lines.
                Label textLabel = new Label
                {
                    FontSize = 14,
                    MaxLines = 10,
                    Style = (Style)resources["RegularLabelStyle"]
                };
                textLabel.SetBinding(Label.TextProperty, "Text");
                stackLayout.Children.Add(textLabel);

                // The stack is the template's root, so its children inherit the item's binding
                // context.
                return stackLayout;
            }
        }
    }
}
