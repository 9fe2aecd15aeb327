/*
 * Code-behind for a XAML popup page that only loads its layout.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.HomeMenu.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RosterActionsPopupPage : BasePopupPage
    {
        public RosterActionsPopupPage()
        {
            // Builds the page's controls from its compiled XAML markup.
            InitializeComponent();
        }
    }
}
