/*
 * A content page whose constructor only loads the layout described by its compiled XAML.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.UserProfile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfileSettingsView : BaseContentPage
    {
        public ProfileSettingsView()
        {
            InitializeComponent();
        }
    }
}
