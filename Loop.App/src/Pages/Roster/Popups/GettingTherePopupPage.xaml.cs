/*
 * Popup page code-behind; its XAML layout is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Roster.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GettingTherePopupPage : BasePopupPage
    {
        public GettingTherePopupPage()
        {
            // Creates the XAML-declared controls.
            InitializeComponent();
        }
    }
}
