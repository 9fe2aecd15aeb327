/*
 * Code-behind for a popup page that only loads its XAML layout, which is compiled at build time.
 */
using Loop.App.Utilities;
using Loop.App.ViewModels.Organisations.Popups;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Organisations.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DisconnectTrustPopupPage : BaseContentPage
    {
        public DisconnectTrustPopupPage()
        {
            // Builds the controls declared in the paired XAML file, without which the page stays
            // empty.
            InitializeComponent();
        }
    }
}
