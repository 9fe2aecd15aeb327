/*
 * Popup page whose content its compiled XAML declares; the constructor just calls
 * InitializeComponent.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Leave.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LeavePostingsPopupPage : BasePopupPage
    {
        public LeavePostingsPopupPage()
        {
            InitializeComponent();
        }
    }
}
