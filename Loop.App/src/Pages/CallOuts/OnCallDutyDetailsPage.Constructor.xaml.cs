/*
 * Builds the duty details page from its build-time compiled XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.CallOuts
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OnCallDutyDetailsPage : BaseContentPage
    {
        public OnCallDutyDetailsPage()
        {
            // Named XAML controls stay null until this generated call creates them.
            this.InitializeComponent();
        }
    }
}
