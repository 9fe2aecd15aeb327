/*
 * Code-behind for a page whose XAML is compiled at build time; construction only loads that
 * markup.
 */
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Authentication
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AuthenticationPage : BaseContentPage
    {
        public AuthenticationPage()
        {
            // Builds the XAML-defined controls, so named elements stay null until this call
            // returns.
            InitializeComponent();
        }
    }
}
