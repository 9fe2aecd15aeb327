/*
 * Popup page whose content its compiled XAML declares; its constructor body just calls
 * InitializeComponent.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.HomeMenu.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnauthorizedInfoPopupPage : BasePopupPage
    {
        public UnauthorizedInfoPopupPage()
        {
            InitializeComponent();
        }
    }
}
