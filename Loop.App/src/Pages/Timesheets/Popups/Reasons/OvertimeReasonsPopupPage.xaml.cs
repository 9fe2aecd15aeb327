/*
 * Popup page code-behind with build-time compiled XAML; construction only loads that markup.
 */
using Loop.App.Effects;
using Loop.App.Styling;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Timesheets.Popups.Reasons
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OvertimeReasonsPopupPage : BasePopupPage
    {
        public OvertimeReasonsPopupPage()
        {
            // Named XAML elements stay null until this call.
            InitializeComponent();
        }
    }
}
