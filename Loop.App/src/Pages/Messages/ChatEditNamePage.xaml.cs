/*
 * Xamarin.Forms page code-behind deriving from BaseContentPage, with XAML compiled at build time.
 */
using Loop.App.Utilities;
using Loop.App.ViewModels.Messages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Messages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChatEditNamePage : BaseContentPage
    {
        public ChatEditNamePage()
        {
            // Builds the controls declared in XAML; named elements stay null before this runs.
            InitializeComponent();
        }
    }
}
