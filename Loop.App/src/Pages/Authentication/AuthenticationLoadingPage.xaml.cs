using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Authentication
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AuthenticationLoadingPage : BaseContentPage
    {
        public AuthenticationLoadingPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returning true marks the press as handled, so Xamarin.Forms does not pop this page.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            // We need to prevent the back button from working during authentication
            return true;
        }
    }
}
