/*
 * Code-behind for a page whose layout is XAML compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.UserProfile;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class UserProfileSkillsPage : BaseContentPage
{
    public UserProfileSkillsPage()
    {
        // Loads the XAML-declared controls; without this call the page shows nothing.
        InitializeComponent();
    }
}
