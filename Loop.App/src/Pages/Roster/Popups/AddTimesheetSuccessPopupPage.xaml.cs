/*
 * Code-behind for a popup page with no logic of its own; its content comes from the page's XAML.
 */
using Loop.App.Animations;
using Loop.App.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Roster.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddTimesheetSuccessPopupPage :BasePopupPage
    {
        public AddTimesheetSuccessPopupPage()
        {
            // Builds the XAML-declared content; named elements stay null until this call.
            InitializeComponent();
        }
    }
}
