/*
 * Popup page whose only code-side behavior is building its compiled XAML layout when constructed.
 */
using Loop.App.ViewModels.UserProfile.Popups;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.UserProfile.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserProfilePhotoPopupPage : BasePopupPage
    {
        public UserProfilePhotoPopupPage()
        {
            // Creates the XAML-declared elements; named elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
