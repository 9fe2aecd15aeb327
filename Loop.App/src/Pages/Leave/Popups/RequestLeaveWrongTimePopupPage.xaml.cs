/*
 * Popup page whose content its compiled XAML declares; its constructor body just calls
 * InitializeComponent.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Leave.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RequestLeaveWrongTimePopupPage : BasePopupPage
    {
        public RequestLeaveWrongTimePopupPage()
        {
            InitializeComponent();
        }
    }
}
