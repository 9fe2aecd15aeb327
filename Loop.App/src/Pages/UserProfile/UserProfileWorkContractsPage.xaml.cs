/*
 * A Xamarin.Forms page whose content comes entirely from its XAML, compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.UserProfile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserProfileWorkContractsPage : BaseContentPage
    {
        public UserProfileWorkContractsPage()
        {
            // Builds the XAML-declared controls, so any named elements stay null until this call
            // runs.
            InitializeComponent();
        }
    }
}
