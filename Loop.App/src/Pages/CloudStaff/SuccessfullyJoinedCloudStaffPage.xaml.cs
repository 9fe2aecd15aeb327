/*
 * Code-behind for a compiled XAML page; its constructor only builds the markup's layout.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.CloudStaff
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SuccessfullyJoinedCloudStaffPage : BaseContentPage
    {
        public SuccessfullyJoinedCloudStaffPage()
        {
            // Named XAML elements stay null until this call creates them.
            InitializeComponent();
        }
    }
}
