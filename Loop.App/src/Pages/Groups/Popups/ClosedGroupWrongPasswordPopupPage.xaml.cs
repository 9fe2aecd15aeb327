/*
 * Popup page whose content its compiled XAML declares; its constructor body just calls
 * InitializeComponent.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Groups.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClosedGroupWrongPasswordPopupPage : BasePopupPage
    {
        public ClosedGroupWrongPasswordPopupPage()
        {
            InitializeComponent();
        }
    }
}
