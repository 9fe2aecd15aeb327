/*
 * Code-behind for a XAML popup page derived from BasePopupPage; it only loads its compiled layout.
 */
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Loop.App.Utilities;

namespace Loop.App.Pages.TimeClocks.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClockInOutSuccessPopupPage : BasePopupPage
    {
        public ClockInOutSuccessPopupPage()
        {
            // Builds the elements declared in the paired XAML; named controls exist only after
            // this call.
            InitializeComponent();
        }
    }
}
