/*
 * Code-behind for a popup page whose layout is compiled from XAML, behavior inherited from
 * BasePopupPage.
 */
using Loop.App.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Timesheets.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnavailabilityReasonsPopupPage : BasePopupPage
    {
        public UnavailabilityReasonsPopupPage()
        {
            // Builds the XAML-declared controls; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
