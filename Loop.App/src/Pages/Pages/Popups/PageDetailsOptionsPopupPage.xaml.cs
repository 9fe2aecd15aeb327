/*
 * Code-behind for a popup page whose layout comes entirely from XAML, compiled at build time.
 */
using Loop.App.Animations;
using Loop.App.ViewModels.Pages.Popups;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Pages.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PageDetailsOptionsPopupPage : BasePopupPage
    {
        public PageDetailsOptionsPopupPage()
        {
            // Builds the XAML-declared controls, so any code touching them must run after this
            // call.
            InitializeComponent();
        }
    }
}
