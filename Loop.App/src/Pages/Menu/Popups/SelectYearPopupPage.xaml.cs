/*
 * Popup page whose content its compiled XAML declares; the constructor just calls
 * InitializeComponent.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Menu.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectYearPopupPage : BasePopupPage
    {
        public SelectYearPopupPage()
        {
            InitializeComponent();
        }
    }
}
