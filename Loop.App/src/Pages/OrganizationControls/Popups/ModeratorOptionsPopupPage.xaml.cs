/*
 * Code-behind for a popup page whose layout comes entirely from compiled XAML, with no added
 * logic.
 */
using Loop.App.ViewModels.OrganizationControls.Popups;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.OrganizationControls.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ModeratorOptionsPopupPage : BasePopupPage
    {
        public ModeratorOptionsPopupPage()
        {
            // Builds the XAML-declared controls, so this must run before named elements are used.
            InitializeComponent();
        }
    }
}
