/*
 * Code-behind for a page whose XAML is compiled at build time; it only loads its markup and adds
 * no logic of its own.
 */
using Loop.App.Utilities;
using Loop.App.ViewModels;
using Loop.App.ViewModels.Authentication;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Authentication
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmailVerificationFailedPage : BaseContentPage
    {
        public EmailVerificationFailedPage()
        {
            // Builds the controls declared in the page's XAML; without this call the page shows
            // none of them.
            InitializeComponent();
        }
    }
}
