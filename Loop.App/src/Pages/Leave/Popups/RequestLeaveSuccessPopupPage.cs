/*
 * Code-behind for a popup page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms.Xaml;

using Loop.App.Bootstrap;

namespace Loop.App.Pages.Leave.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RequestLeaveSuccessPopupPage : BasePopupPage
    {
        public RequestLeaveSuccessPopupPage()
        {
            // Builds the XAML-defined elements; named controls are null until this call runs.
            InitializeComponent();
        }
    }
}
