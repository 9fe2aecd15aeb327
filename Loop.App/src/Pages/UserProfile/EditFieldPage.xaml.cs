/*
 * Code-behind for a XAML-defined page whose markup is compiled at build time, with no behavior
 * beyond building its controls.
 */
using Loop.App.Utilities;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace Loop.App.Pages.UserProfile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditFieldPage
    {
        public EditFieldPage()
        {
            // Builds the controls declared in the XAML; the page stays empty without this call.
            InitializeComponent();
        }
    }
}
