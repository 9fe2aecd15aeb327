/*
 * Popup page whose layout comes entirely from its compiled XAML markup.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Menu.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SendReportSuccessPopupPage : BasePopupPage
    {
        public SendReportSuccessPopupPage()
        {
            // Builds the controls declared in this page's XAML.
            InitializeComponent();
        }
    }
}
