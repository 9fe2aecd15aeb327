/*
 * Code-behind for a Xamarin.Forms page that only loads its compiled XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Leave
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DutyNextStepsPage : BaseContentPage
    {
        public DutyNextStepsPage()
        {
            // Builds the XAML-declared controls; named elements are unset until this runs.
            InitializeComponent();
        }
    }
}
