/*
 * Code-behind for a page that only builds its XAML-declared content and adds no logic of its own.
 */
using Loop.App.Views.Common;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Authentication
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistrationLandingPage : BaseContentPage
    {
        public RegistrationLandingPage()
        {
            // Creates the controls declared in this page's XAML.
            InitializeComponent();
        }
    }
}
