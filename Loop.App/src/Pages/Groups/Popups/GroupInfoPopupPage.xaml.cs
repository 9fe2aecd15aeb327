/*
 * Popup page whose content its compiled XAML declares; the constructor just calls
 * InitializeComponent.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Groups.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GroupInfoPopupPage : BasePopupPage
    {
        public GroupInfoPopupPage()
        {
            InitializeComponent();
        }
    }
}
