/*
 * Page whose layout its compiled XAML declares; its constructor body just calls
 * InitializeComponent.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.HomeMenu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationsPage : BaseContentPage
    {
        public NotificationsPage()
        {
            InitializeComponent();
        }
    }
}
