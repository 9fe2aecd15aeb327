/*
 * Popup page whose visual layout comes from its XAML, compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.UserProfile.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserProfileBlockProfilePopupPage : BasePopupPage
    {
        public UserProfileBlockProfilePopupPage()
        {
            // Builds the XAML-declared controls, so they exist only after this call.
            InitializeComponent();
        }
    }
}
