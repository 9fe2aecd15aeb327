/*
 * Popup page whose content its compiled XAML declares; the constructor just calls
 * InitializeComponent.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Common.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmationPopupPage : BasePopupPage
    {
        public ConfirmationPopupPage()
        {
            InitializeComponent();
        }
    }
}
