using Loop.App.Styling;
using Loop.App.ViewModels.Authentication;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Authentication
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmailVerificationSuccessPage : BaseContentPage
    {
        public EmailVerificationSuccessPage()
        {
            // Builds the compiled XAML layout; its button bindings assume an
            // EmailVerificationSuccessViewModel context.
            InitializeComponent();
        }
    }
}
