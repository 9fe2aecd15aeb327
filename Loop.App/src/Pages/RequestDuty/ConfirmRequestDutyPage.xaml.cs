/*
 * Page code-behind whose constructor only builds the layout defined in its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.RequestDuty
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmRequestDutyPage : BaseContentPage
    {
        public ConfirmRequestDutyPage()
        {
            // Must run before any XAML-named element is used, since they are unset until then.
            InitializeComponent();
        }
    }
}
