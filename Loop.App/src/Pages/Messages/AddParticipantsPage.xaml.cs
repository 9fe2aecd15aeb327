/*
 * Code-behind for a build-time-compiled XAML page that adds no logic of its own.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Messages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddParticipantsPage : BaseContentPage
    {
        public AddParticipantsPage()
        {
            // Builds the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
