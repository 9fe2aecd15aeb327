/*
 * Page whose content is declared in its compiled XAML; the constructor just calls
 * InitializeComponent.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.CloudStaff
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CloudStaffOptInMessagePage : BaseContentPage
    {
        public CloudStaffOptInMessagePage()
        {
            InitializeComponent();
        }
    }
}
