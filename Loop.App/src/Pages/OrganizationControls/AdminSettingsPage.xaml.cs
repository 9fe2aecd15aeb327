/*
 * Page whose layout its compiled XAML declares; its constructor body just calls
 * InitializeComponent.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.OrganizationControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdminSettingsPage : BaseContentPage
    {
        public AdminSettingsPage()
        {
            InitializeComponent();
        }
    }
}
