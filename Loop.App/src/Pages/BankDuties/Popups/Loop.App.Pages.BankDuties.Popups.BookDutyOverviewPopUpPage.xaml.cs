/*
 * Builds, in code, the view for one note: a vertical stack of three labels bound to the
 * DisplayUser, Created and Text properties of whatever BindingContext the view receives, styled
 * through dynamic resource keys.
 */
using Xamarin.Forms;

namespace Loop.App.Pages.BankDuties.Popups
{
    public partial class BookDutyOverviewPopUpPage
    {
        private sealed partial class NoteTemplate
        {
            /// <summary>
            /// Creates a new layout on each call, so no view is shared between items.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var layout = new StackLayout
                {
                    Spacing = 3d
                };

                var userLabel = new Label
                {
                    FontSize = 12d
                };
                // Dynamic resources are looked up by key at runtime and follow later dictionary
                // changes; a key not found leaves the default value.
                userLabel.SetDynamicResource(VisualElement.StyleProperty, "BoldLabelStyle");
                userLabel.SetBinding(Label.TextProperty, "DisplayUser");
                layout.Children.Add(userLabel);

                var createdLabel = new Label();
                createdLabel.SetDynamicResource(Label.FontFamilyProperty, "InterRegular");
                createdLabel.FontSize = 12d;
                createdLabel.SetBinding(Label.TextProperty, "Created");
                createdLabel.SetDynamicResource(Label.TextColorProperty, "DarkGreyText");
                layout.Children.Add(createdLabel);

                // Note text is capped at ten lines.
                var textLabel = new Label
                {
                    FontSize = 14d,
                    MaxLines = 10
                };
                // The local FontSize of 14 outranks any size this style sets, since explicit
                // values take precedence over style setters.
                textLabel.SetDynamicResource(VisualElement.StyleProperty, "RegularLabelStyle");
                textLabel.SetBinding(Label.TextProperty, "Text");
                layout.Children.Add(textLabel);

                return layout;
            }
        }
    }
}
