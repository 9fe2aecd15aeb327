/*
 * Code-behind for a compiled Xamarin.Forms XAML page that only builds its markup-defined layout.
 */
using Loop.App.ViewModels.Authentication;
using Loop.App.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Authentication
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmailVerificationResendPage : BaseContentPage
    {
        public EmailVerificationResendPage()
        {
            // Loads the compiled XAML; named controls stay unset until this call.
            InitializeComponent();
        }
    }
}
