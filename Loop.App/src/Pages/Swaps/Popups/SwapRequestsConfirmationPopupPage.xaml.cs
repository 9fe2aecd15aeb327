/*
 * A popup page with no code beyond a constructor that loads its compiled XAML layout.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Swaps.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SwapRequestsConfirmationPopupPage : BasePopupPage
    {
        public SwapRequestsConfirmationPopupPage()
        {
            InitializeComponent();
        }
    }
}
