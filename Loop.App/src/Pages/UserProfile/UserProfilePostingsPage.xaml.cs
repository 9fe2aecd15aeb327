/*
 * Code-behind for a Xamarin.Forms page whose XAML is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.UserProfile;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class UserProfilePostingsPage : BaseContentPage
{
    public UserProfilePostingsPage()
    {
        // Builds the XAML-declared controls before anything else touches them.
        InitializeComponent();
    }
}
