/*
 * Builds in code the item template for the view's two note lists. Each note becomes a vertical
 * stack of three labels bound to the item's DisplayUser, Created and Text. Their styles, fonts,
 * converter and colour are looked up by key in the application resources each time the template is
 * applied.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Roster.Duties
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LocationDutyView : ContentView
    {
        public LocationDutyView()
        {
            InitializeComponent();

            // Both lists of notes show a note as the other duty cards do.
            BindableLayout.SetItemTemplate(NotesContainer, new DataTemplate(new DutyNoteTemplate().LoadDataTemplate));
            BindableLayout.SetItemTemplate(ActivityNotesContainer, new DataTemplate(new DutyNoteTemplate().LoadDataTemplate));
        }

        private sealed partial class DutyNoteTemplate
        {
            internal object LoadDataTemplate()
            {
                var layout = new StackLayout
                {
                    Spacing = 3d
                };

                var userLabel = new Label();
                userLabel.FontSize = 12d;
                userLabel.Style = (Style)FindResource("BoldLabelStyle");
                userLabel.SetBinding(Label.TextProperty, new Binding("DisplayUser"));
                layout.Children.Add(userLabel);

                var createdLabel = new Label();
                createdLabel.FontFamily = (string)FindResource("InterRegular");
                createdLabel.FontSize = 12d;
                createdLabel.SetBinding(Label.TextProperty, new Binding("Created", converter: (IValueConverter)FindResource("LocalizedDateTimeConverter")));
                createdLabel.TextColor = (Color)FindResource("DarkGreyText");
                layout.Children.Add(createdLabel);

                var textLabel = new Label();
                textLabel.FontSize = 14d;
                // Longer notes are cut off after ten lines, so one note cannot fill the card.
                textLabel.MaxLines = 10;
                textLabel.Style = (Style)FindResource("RegularLabelStyle");
                textLabel.SetBinding(Label.TextProperty, new Binding("Text"));
                layout.Children.Add(textLabel);

                return layout;
            }

            private static object FindResource(string key)
            {
                // With no running application or no such key the result is null, so the caller
                // gets a null style, font or converter.
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value))
                {
                    // A per-platform value (the fonts) gives this platform's, as it does in XAML.
                    return value is OnPlatform<string> font ? (string)font : value;
                }

                return null;
            }
        }
    }
}
