/*
 * Code-behind for a logout popup page derived from BasePopupPage, whose layout comes from compiled
 * XAML.
 */
using Loop.App.ViewModels.Home.Popups;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.HomeMenu.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LogoutPopupPage : BasePopupPage
    {
        public LogoutPopupPage()
        {
            // Builds the controls declared in the paired XAML, so they exist before any later use.
            InitializeComponent();
        }
    }
}
