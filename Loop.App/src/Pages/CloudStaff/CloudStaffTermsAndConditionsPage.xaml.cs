/*
 * A XAML-compiled page built on BaseContentPage; everything it shows comes from its markup.
 */
using Loop.App.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.CloudStaff
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CloudStaffTermsAndConditionsPage : BaseContentPage
    {
        public CloudStaffTermsAndConditionsPage()
        {
            // Builds the controls declared in the XAML; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
