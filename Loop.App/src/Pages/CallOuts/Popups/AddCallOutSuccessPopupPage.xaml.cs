/*
 * Popup page whose XAML is compiled at build time; it adds nothing beyond construction.
 */
using Loop.App.Pages;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.CallOuts.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddCallOutSuccessPopupPage : BasePopupPage
    {
        public AddCallOutSuccessPopupPage()
        {
            // Builds the layout defined in XAML, which must happen before any of its named
            // elements are used.
            InitializeComponent();
        }
    }
}
