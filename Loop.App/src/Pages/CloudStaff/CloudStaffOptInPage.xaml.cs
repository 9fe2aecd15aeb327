/*
 * Code-behind for a page whose layout is defined in XAML, compiled at build time.
 */
using Loop.App.Views.CloudStaff;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.CloudStaff
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CloudStaffOptInPage : BaseContentPage
    {
        public CloudStaffOptInPage()
        {
            // Builds the controls declared in the XAML, so they exist before anything uses them.
            InitializeComponent();
        }
    }
}
