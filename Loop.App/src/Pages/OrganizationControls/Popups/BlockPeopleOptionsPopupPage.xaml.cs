/*
 * Code-behind for a popup page derived from BasePopupPage whose constructor only loads the
 * compiled XAML layout.
 */
using Loop.App.Animations;
using Loop.App.Styling;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Loop.App.Pages.OrganizationControls.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BlockPeopleOptionsPopupPage : BasePopupPage
    {
        public BlockPeopleOptionsPopupPage()
        {
            // Must run before any element named in the XAML is used.
            InitializeComponent();
        }
    }
}
