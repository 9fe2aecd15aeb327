/*
 * Xamarin.Forms page whose constructor only builds the view declared in its XAML markup.
 */
namespace Loop.App.Pages.Authentication
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmailVerificationPage : BaseContentPage
    {
        public EmailVerificationPage()
        {
            // Creates the XAML-declared controls; without this call the page would show nothing.
            this.InitializeComponent();
        }
    }
}
