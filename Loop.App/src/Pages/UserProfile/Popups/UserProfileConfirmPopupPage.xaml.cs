/*
 * Code-behind for a popup page whose constructor only loads its compiled XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.UserProfile.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserProfileConfirmPopupPage : BasePopupPage
    {
        public UserProfileConfirmPopupPage()
        {
            // Builds the XAML-declared controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
